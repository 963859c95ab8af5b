// Stand-in for the VoxelBusters sharing: a share sheet holds PNG bytes; ShowView prints what it holds.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins {
	public enum eShareResult { CLOSED }

	public class ShareSheet {
		public byte[] ImageData { get; set; }

		public virtual void AttachImage(Texture2D _texture) {
			ImageData = _texture == null ? null : _texture.EncodeToPNG();
		}
	}

	public class Sharing {
		public void ShowView(ShareSheet _sheet, Action<eShareResult> _onCompletion) {
			byte[] d = _sheet.ImageData;
			// A PNG starts with its 8-byte signature, then the IHDR chunk: length, "IHDR", width, height (big-endian).
			if (d == null) {
				Debug.Log("Share sheet: no image");
			} else if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R') {
				Debug.Log("Share sheet: image PNG " + BigEndian(d, 16) + "x" + BigEndian(d, 20));
			} else {
				Debug.Log("Share sheet: " + d.Length + " bytes");
			}
			Player.Later(() => _onCompletion?.Invoke(eShareResult.CLOSED));
		}

		private static int BigEndian(byte[] d, int i) {
			return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
		}
	}
}
