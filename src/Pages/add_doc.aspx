<%@ Page Title="Documents" MasterPageFile="~/Main.Master" Inherits="pages_add_doc" %>
