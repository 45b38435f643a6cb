<%@ Page Title="Print offer" Inherits="pages_print_offer" %>
<!DOCTYPE html>
<html><head runat="server"><title></title></head><body><h1>Print offer</h1></body></html>
