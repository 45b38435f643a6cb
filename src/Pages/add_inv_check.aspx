<%@ Page Title="Inventory check" MasterPageFile="~/Main.Master" Inherits="pages_add_inv_check" %>
