<%@ Page Title="Bill" MasterPageFile="~/Main.Master" Inherits="pages_add_bill" %>
