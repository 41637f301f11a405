/*
 * PDF encryption settings: a cipher choice that starts at CipherType.Default, plus password and
 * permission objects created once in the constructor. Those two objects have no setters, so
 * callers change them through the returned references.
 */
#region Using directives


using Infragistics.Documents.PDF;

#endregion Using directives

namespace Infragistics.Documents.Report.Preferences.PDF
{
	internal class Encryptor : IEncryptor
	{
		#region Members

		private IPassword _password;
		private IPermissions _permissions;
		private CipherType _cipher;
		#endregion Members

		#region Constructors

		public Encryptor()
		{
			_cipher	= CipherType.Default;
			_password = new Password();
			_permissions = new Permissions();
		}
		#endregion Constructors

		#region Properties
		
		#region Public

		public CipherType Cipher
		{
			get
			{
				return _cipher;
			}
			set
			{
				_cipher = value;
			}
		}

		public IPassword Password
		{
			get
			{
				return _password;
			}
		}

		public IPermissions Permissions
		{
			get
			{
				return _permissions;
			}
		}
		#endregion Public
		#endregion Properties

	}
}
