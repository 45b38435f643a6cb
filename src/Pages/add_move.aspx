<%@ Page Title="Stock move" MasterPageFile="~/Main.Master" Inherits="pages_add_move" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<fieldset class="item_line">
Item <input name="item_name_" /> Unit <select name="unit_name_"></select> Branch <input name="branch_id_" value="1" />
<p><output hidden></output>Balance <output></output></p>
</fieldset>
<script src="../Scripts/item_line.js"></script>
</asp:Content>
