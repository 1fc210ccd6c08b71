/*
 * Groups an Image and a Graphics as one layer value; nothing here creates or disposes them.
 */
using System.Drawing;

namespace MotorEditor
{
	// レイヤを定義する
	internal struct SLayer
	{
		public Graphics Graphics;
		public Image	Image;
	}
}
