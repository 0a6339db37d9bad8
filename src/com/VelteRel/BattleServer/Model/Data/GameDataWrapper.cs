/*
 * Base for layers of game data. GetData<T> returns this layer when it is a T and otherwise asks
 * the wrapped data, so a lookup walks the chain inward.
 */
using System;

namespace com.VelteRel.BattleServer.Model.Data
{
    public abstract class GameDataWrapper : IGameData
    {
        private readonly IGameData _gameData;

        public GameDataWrapper(IGameData gameData)
        {
            if (gameData == null)
                throw new ArgumentNullException("gameData");
            
            _gameData = gameData;
        }

        public IGameData GetData<T>() where T : IGameData
        {
            if (this is T)
                return this;

            return _gameData.GetData<T>();
        }
    }
}
