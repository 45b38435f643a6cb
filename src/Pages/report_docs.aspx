<%@ Page Title="Documents report" MasterPageFile="~/Main.Master" Inherits="pages_report_docs" %>
