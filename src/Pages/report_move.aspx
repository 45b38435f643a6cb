<%@ Page Title="Moves report" MasterPageFile="~/Main.Master" Inherits="pages_report_move" %>
