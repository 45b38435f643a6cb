<%@ Page Title="Stock move" MasterPageFile="~/Main.Master" Inherits="pages_add_move" %>
