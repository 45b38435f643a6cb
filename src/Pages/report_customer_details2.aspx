<%@ Page Title="Customer statement" MasterPageFile="~/Main.Master" Inherits="pages_report_customer_details2" %>
