<%@ Page Title="Logs" MasterPageFile="~/Main.Master" Inherits="pages_logs" %>
