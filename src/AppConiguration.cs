namespace Configuration
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Класс AppConiguration. Настройки FAQ-Builder, сохраняемые в faqbuilder.ini.
	/// </summary>
	[Serializable]
	public class AppConiguration
	{
		/// <summary>
		/// Состояние главного окна.
		/// </summary>
		public FormWindowState WinState;
		/// <summary>
		/// Высота главного окна.
		/// </summary>
		public int FormHeight;
		/// <summary>
		/// Ширина главного окна.
		/// </summary>
		public int FormWidth;
		/// <summary>
		/// Положение главного окна.
		/// </summary>
		public Point WinLocation;
		/// <summary>
		/// Путь к открытой базе знаний.
		/// </summary>
		public string connectPath;
	}
}
