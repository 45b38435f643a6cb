<%@ Page Title="Opening balances" MasterPageFile="~/Main.Master" Inherits="pages_report_opening" %>
