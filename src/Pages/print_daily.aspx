<%@ Page Title="Print daily entry" Inherits="pages_print_daily" %>
<!DOCTYPE html>
<html><head runat="server"><title></title></head><body><h1>Print daily entry</h1></body></html>
