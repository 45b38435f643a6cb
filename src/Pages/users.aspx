<%@ Page Title="Users" MasterPageFile="~/Main.Master" Inherits="pages_users" %>
