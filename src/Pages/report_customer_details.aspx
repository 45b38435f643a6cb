<%@ Page Title="Customer details" MasterPageFile="~/Main.Master" Inherits="pages_report_customer_details" %>
