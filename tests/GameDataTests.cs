using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class GameDataTests : Harness
{
    [System.Serializable]
    class Intruder { public int coins = 99999; }

    static GameData Fresh()
    {
        GameData.Data = null;
        return new GameObject("GameData", typeof(GameData)).GetComponent<GameData>();
    }

    [Fact]
    public void SaveAndLoadKeepTheCoins()
    {
        GameData data = Fresh();
        data.localTotalCoins = 1250;
        data.Save();
        GameData other = Fresh();
        Assert.Equal(0, other.localTotalCoins);
        other.Load();
        Assert.Equal(1250, other.localTotalCoins);
    }

    [Fact]
    public void LoadRefusesAFileOfAnotherType()
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/playerData.dat"))
        {
            new BinaryFormatter().Serialize(file, new Intruder());
        }
        Assert.Throws<SerializationException>(() => Fresh().Load());
    }
}
