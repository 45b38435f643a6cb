<%@ Page Title="Trial balance" MasterPageFile="~/Main.Master" Inherits="pages_report_trail_balance" %>
