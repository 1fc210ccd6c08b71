/*
 * Keeps one saved copy of a track's data for single-level undo. Undo swaps that copy with the
 * track's live array, so calling Undo again restores the undone state. Backup must run before
 * Undo.
 */
using System;

namespace MotorEditor
{
	/// <summary>
	/// Undoするクラス
	/// </summary>
	public class CUndoBuffer
	{
		CMotorTrack _current;
		SMotorData[] _buffer;

		public CUndoBuffer()
		{
		}

		public void Backup(CMotorTrack track)
		{
			_current = track;
			_buffer = new SMotorData[track.Data.Length];
			track.Data.CopyTo(_buffer, 0);
		}

		public void Undo()
		{
			SMotorData[] buf = _current.Data;
			_current.Data = _buffer;
			_buffer = buf;
		}

		public CMotorTrack Track
		{
			get{return _current;}
		}

		public void Clear()
		{
			_current = null;
			_buffer = null;
		}
	}
}
