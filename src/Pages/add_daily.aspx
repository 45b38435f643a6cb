<%@ Page Title="Daily entry" MasterPageFile="~/Main.Master" Inherits="pages_add_daily" %>
