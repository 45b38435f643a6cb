<%@ Page Title="Sign in" MasterPageFile="~/Main.Master" Inherits="Account_Login" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<p><asp:Label ID="lbl_msg" runat="server" ForeColor="Red" /></p>
<p>User name <asp:TextBox ID="txt_user" runat="server" /></p>
<p>Password <asp:TextBox ID="txt_pass" runat="server" TextMode="Password" /></p>
<asp:Button ID="btn_login" runat="server" Text="Sign in" OnClick="btn_login_Click" />
</asp:Content>
