<%@ Page Title="Settings" MasterPageFile="~/Main.Master" Inherits="pages_others" %>
