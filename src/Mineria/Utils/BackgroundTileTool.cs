using Mineria.GUI;

namespace Mineria.Utils {
	/// <summary>
	/// Holds the scene's background TileMap.
	/// </summary>
	public class BackgroundTileTool {
		private static BackgroundTileTool s_instance = new BackgroundTileTool();

		public static BackgroundTileTool CurrentInstance {
			get {
				return s_instance;
				}
			}

		public TileMap TileMap;

		/// <summary>
		/// Disposes the TileMap and forgets it.
		/// </summary>
		public void Reset() {
			if (null != this.TileMap) {
				this.TileMap.Dispose ();
				this.TileMap = null;
				}
			}
		}
	}
