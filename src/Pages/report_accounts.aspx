<%@ Page Title="Accounts report" MasterPageFile="~/Main.Master" Inherits="pages_report_accounts" %>
