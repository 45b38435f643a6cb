<%@ Page Title="Inventory report" MasterPageFile="~/Main.Master" Inherits="pages_report_inv" %>
