<%@ Page Title="Items" MasterPageFile="~/Main.Master" Inherits="pages_items" %>
