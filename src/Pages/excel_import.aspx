<%@ Page Title="Excel import" MasterPageFile="~/Main.Master" Inherits="pages_excel_import" %>
