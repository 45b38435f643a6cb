<%@ Page Title="Stock adjustment" MasterPageFile="~/Main.Master" Inherits="pages_add_adj" %>
