<%@ Page Title="Contact us" MasterPageFile="~/Main.Master" Inherits="pages_contact_us" %>
