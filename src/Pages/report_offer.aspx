<%@ Page Title="Offers report" MasterPageFile="~/Main.Master" Inherits="pages_report_offer" %>
