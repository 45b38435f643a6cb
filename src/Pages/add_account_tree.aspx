<%@ Page Title="Add account" MasterPageFile="~/Main.Master" Inherits="pages_add_account_tree" %>
