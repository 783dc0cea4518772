using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

namespace XNATools.Managers
{
    /// <summary>
    /// Loads the assets of one content folder and keeps them. The instance is registered as the
    /// game's service of its own type, which is how sprites reach it.
    /// </summary>
    /// <typeparam name="T">Type of the assets</typeparam>
    public class CachedContentManager<T>
    {
        private Game _Game;

        private string _Folder;

        private Dictionary<string, T> _Assets = new Dictionary<string, T>();

        /// <summary>
        /// Initialize a new instance of CachedContentManager
        /// </summary>
        /// <param name="game">Game whose content is loaded</param>
        /// <param name="folder">Folder of the assets, inside the content folder</param>
        /// <param name="preload">Whether every asset of the folder is loaded now</param>
        public CachedContentManager(Game game, string folder, bool preload)
        {
            _Game = game;
            _Folder = folder;
            game.Services.AddService(typeof(CachedContentManager<T>), this);

            if (preload)
            {
                foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, game.Content.RootDirectory, folder), "*.xnb"))
                {
                    Get(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// Get an asset of the folder, loading it the first time
        /// </summary>
        /// <param name="name">Asset name inside the folder</param>
        public T Get(string name)
        {
            T asset;

            if (!_Assets.TryGetValue(name, out asset))
            {
                asset = _Game.Content.Load<T>(Path.Combine(_Folder, name));
                _Assets.Add(name, asset);
            }

            return asset;
        }
    }
}
