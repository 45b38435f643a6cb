<%@ Page Title="Bill" MasterPageFile="~/Main.Master" Inherits="pages_add_bill" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<fieldset class="item_line">
Item <input name="item_name_" /> Unit <select name="unit_name_"></select>
Currency <input name="curr_name_" /> Branch <input name="branch_id_" value="1" />
Return <input type="checkbox" name="is_back_" /> of bill <input name="b_tr_id" value="0" />
<input type="hidden" name="tr_type_" value="<%: Request.QueryString["t"] ?? "1" %>" />
<p>Price <output></output> Balance <output></output> Purchase price <output></output></p>
</fieldset>
<script src="../Scripts/item_line.js"></script>
</asp:Content>
