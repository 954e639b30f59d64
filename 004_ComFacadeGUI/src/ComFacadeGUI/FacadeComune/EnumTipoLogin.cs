namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Summary description for EnumTipoLogin.
	/// </summary>
	public enum EnumTipoLogin
	{
		/// <summary>
		/// Numbered implicitly from 0; UtentePassword is the default value.
		/// </summary>
		UtentePassword,
		Biometrico,
		CodiceTessera
	}
}
