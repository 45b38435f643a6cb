<%@ Page Title="Other reports" MasterPageFile="~/Main.Master" Inherits="pages_report_other_template" %>
