<%@ Page Title="Import accounts" MasterPageFile="~/Main.Master" Inherits="pages_excel_import_account" %>
