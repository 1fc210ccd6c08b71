/*
 * Loads and saves a motor table text file. The first line starts with "BVE" and carries version
 * 2000000 or 2060000. Four sections follow: "#MOTOR_P1", "#MOTOR_P2", "#MOTOR_B1" and "#MOTOR_B2",
 * each with 800 "index,pitch,volume" lines, and a "#" line ends the file. Lines outside those
 * sections are kept in order and written back ahead of the tracks. Indexes are held one higher in
 * memory than in the file. The tracks exist only after Initialize, which a load calls once the
 * version is accepted.
 */
using System;
using System.Collections;
using System.IO;

namespace MotorEditor
{
	// モータデータを保持するクラス
	public class CMotorTable
	{
		public enum EError
		{
			None,
			CannotOpen,
			InvalidFormat,
		}

		// 定数
		private const int TRACKCOUNT = 2;
		private const int NUMOFDATA = 800;

		// 変数類
		// マスコンノッチ数 x トラック数 個のデータポインタを持つ
		private CStringCollection _otherData;
		private CMotorTrack[] _power = new CMotorTrack[TRACKCOUNT];
		private CMotorTrack[] _brake = new CMotorTrack[TRACKCOUNT];

		// コンストラクタ
		public CMotorTable()
		{
		}

		// ファイルから読み込み
		public EError LoadFromFile(string filename)
		{
			StreamReader sr;
			try
			{
				sr = new StreamReader(filename);
			}
			catch
			{
				return EError.CannotOpen;
			}
			string curline = sr.ReadLine();
			// The first line must begin with "BVE"; everything after those three letters is read
			// as the version number.
			if(curline == null || curline.Length < 3 || curline.Substring(0,3) != "BVE")
			{
				sr.Close();
				return EError.InvalidFormat;
			}

			// A version that is not a number is left 0, which no case takes.
			int ver;
			int.TryParse(curline.Substring(3), out ver);
			switch(ver)
			{
				case 2060000 : 
				case 2000000 :
					// The table in use is kept, so that a file cut short or a line that is not
					// "index,pitch,volume" leaves it as it was.
					CStringCollection otherdata = _otherData;
					// Clone copies only the array of track references. Initialize then puts new
					// tracks in place, so the old tracks stay untouched and can be copied back on
					// failure.
					CMotorTrack[] power = (CMotorTrack[])_power.Clone();
					CMotorTrack[] brake = (CMotorTrack[])_brake.Clone();
					Initialize();
					try
					{
						// Reading stops at a "#" line or at the end of the file. A section that
						// never appears leaves its track with all fields zero.
						for(curline = sr.ReadLine(); curline != null && curline != "#"; curline = sr.ReadLine())
						{
							// Every line other than a section tag is kept in order and written back on
							// save.
							switch(curline)
							{
								case "#MOTOR_P1" :
									setTrackValue(_power[0], sr);
									break;

								case "#MOTOR_P2" :
									setTrackValue(_power[1], sr);
									break;

								case "#MOTOR_B1" :
									setTrackValue(_brake[0], sr);
									break;

								case "#MOTOR_B2" :
									setTrackValue(_brake[1], sr);
									break;

								default :
									_otherData.Add(curline);
									break;
							} // switch
						} // for( ; ; )
					}
					catch
					{
						// Any exception while reading a section brings back the table that was
						// there before the load.
						sr.Close();
						_otherData = otherdata;
						power.CopyTo(_power, 0);
						brake.CopyTo(_brake, 0);
						return EError.InvalidFormat;
					}

					sr.Close();
					return EError.None;

				default :
					sr.Close();
					return EError.InvalidFormat;
			} // switch
		}


		// ファイルからトラックデータセット
		private void setTrackValue(CMotorTrack track, StreamReader sr)
		{
			for(int i = 0; i < NUMOFDATA; i++)
			{
				// A file that ends early makes ReadLine return null, and Split then throws. A
				// missing field or a value that is not an integer also throws. All of these land
				// in LoadFromFile's catch. For example, the line "3,100,80" is stored as index 4,
				// pitch 100, volume 80.
				string[] str = sr.ReadLine().Split(',');
				track.Data[i].Index = int.Parse(str[0]) + 1;
				track.Data[i].Pitch = int.Parse(str[1]);
				track.Data[i].Volume = int.Parse(str[2]);
			} // for i
		}


		// データの初期化
		public void Initialize()
		{
			_otherData = new CStringCollection();
			for(int i = 0; i < TRACKCOUNT; i++)
			{
				_power[i] = new CMotorTrack(NUMOFDATA); 
				_brake[i] = new CMotorTrack(NUMOFDATA); 
			} // for
		}

		public CMotorTrack[] Brake
		{
			get{return _brake;}
		}

		public CMotorTrack[] Power
		{
			get{return _power;}
		}

		// ファイルにセーブ
		public EError SaveToFile(string filename)
		{
			StreamWriter sw;
			try
			{
				sw = new StreamWriter(filename, false);
			}
			catch
			{
				return EError.CannotOpen;
			}
			// The header is always written with version 2060000, even when a 2000000 file was
			// loaded.
			sw.WriteLine("BVE2060000");
			for(int i = 0; i < _otherData.Count; i++)
			{
				sw.WriteLine(_otherData.Item(i));
			}

			for(int i = 0; i < TRACKCOUNT; i++)
			{
				sw.WriteLine("#MOTOR_P"+(i+1));
				for(int j = 0; j < NUMOFDATA; j++)
				{
					sw.WriteLine( (_power[i].Data[j].Index - 1) + "," + _power[i].Data[j].Pitch + "," + _power[i].Data[j].Volume);
				}
			}
			for(int i = 0; i < TRACKCOUNT; i++)
			{
				sw.WriteLine("#MOTOR_B"+(i+1));
				for(int j = 0; j < NUMOFDATA; j++)
				{
					sw.WriteLine( (_brake[i].Data[j].Index - 1) + "," + _brake[i].Data[j].Pitch + "," + _brake[i].Data[j].Volume);
				}
			}
			sw.WriteLine("#");

			sw.Close();
			return EError.None;
		}
		
	}

	// 文字列を純粋に格納するだけのコレクション
	public class CStringCollection : System.Collections.CollectionBase
	{
		public void Add(string str)
		{
			List.Add(str);
		}

		/// <summary>
		/// An index out of range is ignored rather than raising an error.
		/// </summary>
		public void Remove(int index)
		{
			if(index >= 0 && index < Count)
				List.RemoveAt(index);
		}

		public string Item(int index)
		{
			return (string)List[index];
		}
	}


	public class CMotorTrack
	{
		SMotorData[] _data;

		/// <summary>
		/// Every entry starts with index, pitch and volume all zero.
		/// </summary>
		public CMotorTrack(int datasize)
		{
			_data = new SMotorData[datasize];
		}

		public SMotorData[] Data
		{
			get{return _data;}
			set{_data = value;}
		}
	}

// 構造体宣言
	public struct SMotorData
	{
		public int Index;
		public int Pitch;
		public int Volume;

		public SMotorData(int i, int p, int v)
		{
			Index = i;
			Pitch = p;
			Volume = v;
		}
	}
}
