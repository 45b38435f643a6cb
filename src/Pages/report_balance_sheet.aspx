<%@ Page Title="Balance sheet" MasterPageFile="~/Main.Master" Inherits="pages_report_balance_sheet" %>
