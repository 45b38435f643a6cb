<%@ Page Title="Stock adjustment" MasterPageFile="~/Main.Master" Inherits="pages_add_adj" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<fieldset class="item_line">
Item <input name="item_name_" /> Unit <select name="unit_name_"></select> Branch <input name="branch_id_" value="1" />
<p>Cost <output></output> Balance <output></output></p>
</fieldset>
<script src="../Scripts/item_line.js"></script>
</asp:Content>
