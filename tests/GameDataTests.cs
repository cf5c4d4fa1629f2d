/*
 * Checks the file saving of GameData. Values written by one component must be read back by a fresh
 * one, and a file holding another serialized type must be refused. Each of the seventeen save and
 * load pairs must keep its value in a file of its own, inside the per-test folder that Harness
 * creates and deletes.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class GameDataTests : Harness
{
    /// <summary>
    /// A serializable type other than the saved data, used to fill the coins file with a foreign
    /// payload.
    /// </summary>
    [System.Serializable]
    class Intruder { public int coins = 99999; }

    static GameData Fresh()
    {
        // The static GameData.Data is cleared first, so each call starts its new component as if
        // no GameData had been made before.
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
        // Zero before Load shows that the 1250 did not reach the new component through shared
        // state.
        Assert.Equal(0, other.localTotalCoins);
        other.Load();
        Assert.Equal(1250, other.localTotalCoins);
    }

    [Fact]
    public void LoadRefusesAFileOfAnotherType()
    {
        // This is the file that Save and Load use for coins, as the previous test relies on.
        using (FileStream file = File.Create(Application.persistentDataPath + "/playerData.dat"))
        {
            new BinaryFormatter().Serialize(file, new Intruder());
        }
        // Load must throw SerializationException for the foreign type rather than hand back its
        // coins.
        Assert.Throws<SerializationException>(() => Fresh().Load());
    }

    [Fact]
    public void EverySaveAndLoadPairKeepsItsValueInItsOwnFile()
    {
        var pairs = new (Action<GameData> set, Func<GameData, object> get, Action<GameData> save, Action<GameData> load)[]
        {
            (d => d.localTotalCoins = 10, d => d.localTotalCoins, d => d.Save(), d => d.Load()),
            (d => d.localTotalGems = 11, d => d.localTotalGems, d => d.SaveGems(), d => d.LoadGems()),
            (d => d.speedLevelDATA = 12, d => d.speedLevelDATA, d => d.SaveSpeed(), d => d.LoadSpeed()),
            (d => d.jumpLevelDATA = 13, d => d.jumpLevelDATA, d => d.SaveJump(), d => d.LoadJump()),
            (d => d.heroLevelDATA = 14, d => d.heroLevelDATA, d => d.SaveHero(), d => d.LoadHero()),
            (d => d.skinsArray = new[] { 1, 0, 1 }, d => d.skinsArray == null ? null : string.Join(",", d.skinsArray), d => d.SaveSkins(), d => d.LoadSkins()),
            (d => d.scoreDATA = 15, d => d.scoreDATA, d => d.SaveScore(), d => d.LoadScore()),
            (d => d.tokensNieveDATA = 16, d => d.tokensNieveDATA, d => d.SaveCopos(), d => d.LoadCopos()),
            (d => d.tokensRayoDATA = 17, d => d.tokensRayoDATA, d => d.SaveRayos(), d => d.LoadRayos()),
            (d => d.tokensGoblinDATA = 18, d => d.tokensGoblinDATA, d => d.SaveGoblins(), d => d.LoadGoblins()),
            (d => d.tokensSonicDATA = 19, d => d.tokensSonicDATA, d => d.SaveSonicToken(), d => d.LoadSonicToken()),
            (d => d.tokensSaiyanDATA = 20, d => d.tokensSaiyanDATA, d => d.SaveSaiyanToken(), d => d.LoadSaiyanToken()),
            (d => d.tokensCorgiDATA = 21, d => d.tokensCorgiDATA, d => d.SaveCorgiToken(), d => d.LoadCorgiToken()),
            (d => d.tokensRobotDATA = 22, d => d.tokensRobotDATA, d => d.SaveRobotToken(), d => d.LoadRobotToken()),
            (d => d.localTotalAnimales = 23, d => d.localTotalAnimales, d => d.SaveAnimales(), d => d.LoadAnimales()),
            (d => d.localTotalNumPartidas = 24, d => d.localTotalNumPartidas, d => d.SaveNumeroPartidas(), d => d.LoadNumeroPartidas()),
            (d => d.skinSeleccionadoDATA = 25, d => d.skinSeleccionadoDATA, d => d.SaveSS(), d => d.LoadSS()),
        };
        GameData writer = Fresh();
        foreach (var pair in pairs)
        {
            pair.set(writer);
            pair.save(writer);
        }
        GameData reader = Fresh();
        foreach (var pair in pairs)
        {
            // unset is what a fresh component holds. Because it must differ from the value after
            // Load, a Load that reads nothing fails here.
            object unset = pair.get(reader);
            pair.load(reader);
            Assert.NotEqual(unset, pair.get(reader));
            Assert.Equal(pair.get(writer), pair.get(reader));
        }
        // Seventeen pairs and seventeen files means no two pairs share a file and nothing else is
        // written to the folder.
        Assert.Equal(17, Directory.GetFiles(Application.persistentDataPath).Length);
    }
}
