/*
 * Draws a selection band over a fixed base image. The band runs from the lower to the higher
 * selection end and covers the full image height. draw() first paints the base image and band into
 * a private bitmap, then copies that bitmap to the Graphics given to the constructor. Paint copies
 * the same bitmap to any other Graphics. Dispose also releases the Graphics and brush that were
 * passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MotorEditor
{

	// カーソルを定義するクラス
	public class CCursor
	{
		private Graphics _myGr;
		private Graphics _upGr;
		private Image	 _baseImg;
		private Image _myImg;
		private Brush	_brush;
		private int		_selectionStart = 0;
		private int		_selectionEnd = 0;
		private int		_upper;
		private int		_lower = 0;
		private int		_height;
		private bool	_selected = false;
		private float	_scale = 1.0f;

		// コンストラクタ
		public CCursor(Graphics gr, Image image, Brush brush)
		{
			_upGr = gr;
			_baseImg = image;
			_brush = brush;
			_height = _baseImg.Height;
			_myImg = new Bitmap(_baseImg.Width, _height);
			_myGr = Graphics.FromImage(_myImg);
		}

		// Graphics変数の後始末
		public void Dispose()
		{
			_upGr.Dispose();
			_myGr.Dispose();
			_myImg.Dispose();
			_brush.Dispose();
		}

		// Upper と Lowerの設定
		private void setUL()
		{
			// Orders the two ends so Lower is never above Upper, whichever end was set last; for
			// example, start 50 and end 20 give lower 20 and upper 50, and IsSelected is true only
			// when they differ.
			_upper = Math.Max(_selectionStart, _selectionEnd);
			_lower = Math.Min(_selectionStart, _selectionEnd);
			_selected = _lower != _upper;

		}

		// 開始位置の取得/設定
		public int SelectionStart
		{
			get{return _selectionStart;}
			set{_selectionStart = value; setUL();}
		}

		// 終了位置の取得/設定
		public int SelectionEnd
		{
			get{return _selectionEnd;}
			set{_selectionEnd = value; setUL();}
		}

		// 終了位置の取得
		public int Upper
		{
			get{return _upper;}
		}

		// 開始位置の取得
		public int Lower
		{
			get{return _lower;}
		}

		public void Paint(Graphics gr)
		{
			gr.DrawImageUnscaled(_myImg, 0, 0);
		}


		// 再描画メソッド
		// Rectangle指定
		public void Draw(Rectangle rect)
		{
			_myGr.SetClip(rect);
			_upGr.SetClip(rect);
			draw();
		}

		// 再描画メソッド
		// Clip指定なし
		public void Draw()
		{
			_myGr.ResetClip();
			_upGr.ResetClip();
			draw();
		}

		private void draw()
		{
			_myGr.DrawImageUnscaled(_baseImg, 0, 0);
			// With no selection the width is zero, so only the base image shows.
			_myGr.FillRectangle(_brush, _lower, 0, (_upper - _lower), _height);
			_upGr.DrawImageUnscaled(_myImg, 0, 0);
		}

		/// <summary>
		/// Only the fields are reset; Draw must run afterwards to erase the band already painted.
		/// </summary>
		public void Clear()
		{
			_selectionStart = 0;
			_selectionEnd = 0;
			_upper = 0;
			_lower = 0;
			_selected = false;
		}

		// 選択位置の文字列(/10km/hな数値)のゲッター
		public string Text
		{
			get
			{
				// Both ends are multiplied by Scale; for example, scale 0.5, lower 20 and upper 50
				// give "10 - 25".
				if(_selected)
					return (_scale*_lower).ToString() + " - " + (_scale*_upper).ToString();
				else
					return "";
			}
		}

		public bool IsSelected
		{
			get{return _selected;}
		}

		public float Scale
		{
			set{_scale = value;}
		}
	}
}
