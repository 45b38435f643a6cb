<%@ Page Title="Upgrade" MasterPageFile="~/Main.Master" Inherits="pages_upgrade" %>
