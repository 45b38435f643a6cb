<%@ Page Title="Accounts tree" MasterPageFile="~/Main.Master" Inherits="pages_account_tree2" %>
