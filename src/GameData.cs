/*
 * Saves player progress as small binary files in Unity's persistent data folder, one file per
 * value. Each value lives in memory as a property on the single GameData component reached through
 * the static Data field. To keep a change, a caller sets the property and then calls the matching
 * Save method, which wraps the value in a one-field serializable class and writes it with
 * BinaryFormatter. The matching Load method reads that file back if it exists, using a binder that
 * resolves only the classes listed in SaveDataBinder, and copies the field into the property.
 * Nothing is saved or loaded unless a caller invokes one of these methods.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Wrapper written to playerData.dat by Save; its field carries the coin balance from
/// localTotalCoins even though it is named totalScore.
/// </summary>
[System.Serializable]
class PlayerData
{
    /// <summary>
    /// BinaryFormatter records members by name, so renaming this or any other wrapper field changes
    /// the stored file format.
    /// </summary>
    public float totalScore;
}
[System.Serializable]
class speedData
{
    public int speedLevel;
}
[System.Serializable]
class jumpData
{
    public int jumpLevel;
}
[System.Serializable]
class heroData
{
    public int heroLevel;
}
/// <summary>
/// Holds the whole skins array as one object, so the file records the array's length along with its
/// elements.
/// </summary>
[System.Serializable]
class SkinsData
{
    public int[] skins;
}
[System.Serializable]
class scoreData
{
    public int scoreMax;
}
/// <summary>
/// Wrapper for tokensNieveDATA, written to playerTokenHieloData.dat by SaveCopos.
/// </summary>
[System.Serializable]
class tokensNieveData
{
    public int coposNieve;
}
[System.Serializable]
class tokensRayoData
{
    public int rayos;
}
[System.Serializable]
class tokensGoblinData
{
    public int goblins;
}
[System.Serializable]
class tokensSonicData
{
    public int tokensSonic;
}
[System.Serializable]
class tokensSaiyanData
{
    public int tokensSaiyan;
}
[System.Serializable]
class tokensCorgiData
{
    public int tokensCorgi;
}
[System.Serializable]
class tokensRobotData
{
    public int tokensRobot;
}

/// <summary>
/// Wrapper for localTotalAnimales; keep the field spelling numAnimalies as it is, because it is
/// part of what is stored.
/// </summary>
[System.Serializable]
class scoreAnimales
{
    public int numAnimalies;
}
/// <summary>
/// Stored as a float to match localTotalGems, so fractional gem totals round-trip unchanged.
/// </summary>
[System.Serializable]
class scoreGems
{
    public float totalGems;
}
[System.Serializable]
class scorePartidas
{
    public int totalPartidas;
}
[System.Serializable]
class skinSeleccionado
{
    public int skinElegido;
}

//Solo permite deserializar los tipos de datos de guardado
class SaveDataBinder : SerializationBinder
{
    /// <summary>
    /// Keyed by each type's FullName, which is the name BinaryFormatter writes into the stream. For
    /// these classes, which have no namespace, that is just the class name; for int[] it is
    /// "System.Int32[]". Renaming a wrapper class, or adding a new one without an entry here, makes
    /// loading its file throw.
    /// </summary>
    static readonly Dictionary<string, System.Type> allowedTypes = new Dictionary<string, System.Type>
    {
        { typeof(PlayerData).FullName, typeof(PlayerData) },
        { typeof(speedData).FullName, typeof(speedData) },
        { typeof(jumpData).FullName, typeof(jumpData) },
        { typeof(heroData).FullName, typeof(heroData) },
        { typeof(SkinsData).FullName, typeof(SkinsData) },
        { typeof(scoreData).FullName, typeof(scoreData) },
        { typeof(tokensNieveData).FullName, typeof(tokensNieveData) },
        { typeof(tokensRayoData).FullName, typeof(tokensRayoData) },
        { typeof(tokensGoblinData).FullName, typeof(tokensGoblinData) },
        { typeof(tokensSonicData).FullName, typeof(tokensSonicData) },
        { typeof(tokensSaiyanData).FullName, typeof(tokensSaiyanData) },
        { typeof(tokensCorgiData).FullName, typeof(tokensCorgiData) },
        { typeof(tokensRobotData).FullName, typeof(tokensRobotData) },
        { typeof(scoreAnimales).FullName, typeof(scoreAnimales) },
        { typeof(scoreGems).FullName, typeof(scoreGems) },
        { typeof(scorePartidas).FullName, typeof(scorePartidas) },
        { typeof(skinSeleccionado).FullName, typeof(skinSeleccionado) },
        { typeof(int[]).FullName, typeof(int[]) },
    };

    /// <summary>
    /// BinaryFormatter calls this for each type named in the stream. Only the type name is matched
    /// and assemblyName is ignored. Any name not in allowedTypes throws SerializationException,
    /// which passes out of Deserialize and out of the Load method that called it.
    /// </summary>
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        System.Type type;
        if (allowedTypes.TryGetValue(typeName, out type))
        {
            return type;
        }
        throw new SerializationException("Tipo no permitido en el archivo de guardado: " + typeName);
    }
}

public class GameData : MonoBehaviour {
    /// <summary>
    /// Set by the first GameData to run Awake. MysteryBox and other scripts reach the stored values
    /// only through this field, so it is null until that Awake has run.
    /// </summary>
    public static GameData Data;

    /// <summary>
    /// Coin balance. Save and Load store it in playerData.dat under the wrapper field totalScore.
    /// </summary>
    public float localTotalCoins { get; set; }
    public float localTotalGems { get;set;}
    public float localTotalCollectables { get; set; }
    public int speedLevelDATA { get; set; }
    public int jumpLevelDATA { get; set; }
    public int heroLevelDATA { get; set; }
    public int localTotalAnimales { get; set; }
    public int localTotalNumPartidas { get; set; }
    public int skinSeleccionadoDATA { get; set; }
    /// <summary>
    /// Stays null until LoadSkins finds a file or other code assigns it. SaveSkins writes whatever
    /// reference it holds at that moment.
    /// </summary>
    public int[] skinsArray { get; set; }
    public int scoreDATA { get; set; }
    public int tokensNieveDATA { get; set; }
    public int tokensRayoDATA { get; set; }
    public int tokensGoblinDATA { get; set; }
    public int tokensSonicDATA { get; set; }
    public int tokensSaiyanDATA { get; set; }
    public int tokensCorgiDATA { get; set; }
    public int tokensRobotDATA { get; set; }
    /// <summary>
    /// Keeps one instance across scene loads. The first copy to wake becomes Data and survives
    /// scene changes. Any later copy, such as one placed in another scene, destroys itself.
    /// </summary>
    void Awake()
    {

        if(Data==null)
        {
            DontDestroyOnLoad(gameObject);
            Data = this;

        }
        else if(Data!=this)
        {
            // Destroys the whole GameObject, not just this component, so any other components on a
            // duplicate's object go with it.
            Destroy(gameObject);
        }

    }
    #region Guardado de datos
    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing playerData.dat, so each save replaces the previous
        // value rather than appending to it.
        FileStream file = File.Create(Application.persistentDataPath + "/playerData.dat");

        PlayerData data = new PlayerData();
        // The wrapper is brand new, so totalScore starts at 0 and the += leaves it equal to
        // localTotalCoins. For example, 1250 coins in memory are written as 1250.
        data.totalScore += localTotalCoins;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// A missing file is the only case handled quietly: the property then keeps its current value,
    /// which is 0 on a fresh instance. An unreadable file, a type the binder rejects, or a file
    /// holding a different wrapper class throws from Deserialize or from the cast.
    /// </summary>
    public void Load()
    {
        if(File.Exists(Application.persistentDataPath+"/playerData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder must be set before Deserialize. It limits the classes the stream may name
            // to those in SaveDataBinder.
            bf.Binder = new SaveDataBinder();
            // The using block closes the stream even when Deserialize or the cast throws.
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerData.dat", FileMode.Open))
            {
                PlayerData data = (PlayerData)bf.Deserialize(file);
           
                localTotalCoins = data.totalScore;
            }
        }
    }
    //SkinsSeleccionados
    public void SaveSS()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Selected-skin index goes to playerDataSS.dat. LoadSS reads the same path, so the two
        // strings must change together.
        FileStream file = File.Create(Application.persistentDataPath + "/playerDataSS.dat");

        skinSeleccionado data = new skinSeleccionado();
        data.skinElegido = skinSeleccionadoDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Leaves skinSeleccionadoDATA unchanged when no file exists.
    /// </summary>
    public void LoadSS()
    {
        if (File.Exists(Application.persistentDataPath + "/playerDataSS.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerDataSS.dat", FileMode.Open))
            {
                skinSeleccionado data = (skinSeleccionado)bf.Deserialize(file);

                skinSeleccionadoDATA = data.skinElegido;
            }
        }
    }
    //Gema
    public void SaveGems()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Every path here is persistentDataPath plus a fixed file name, and each Save method has a
        // Load twin with the identical string.
        FileStream file = File.Create(Application.persistentDataPath + "/playerDataGems.dat");

        scoreGems data = new scoreGems();
        data.totalGems = localTotalGems;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// The same read-if-present pattern as Load, restoring localTotalGems from playerDataGems.dat.
    /// </summary>
    public void LoadGems()
    {
        if (File.Exists(Application.persistentDataPath + "/playerDataGems.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerDataGems.dat", FileMode.Open))
            {
                scoreGems data = (scoreGems)bf.Deserialize(file);

                localTotalGems = data.totalGems;
            }
        }
    }

    //Speed
    public void SaveSpeed()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerSpeedData.dat with the current speedLevelDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerSpeedData.dat");

        speedData data = new speedData();
        data.speedLevel = speedLevelDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// With no file, speedLevelDATA keeps whatever value it already has, so a new player starts at
    /// 0 unless other code sets it.
    /// </summary>
    public void LoadSpeed()
    {
        if (File.Exists(Application.persistentDataPath + "/playerSpeedData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerSpeedData.dat", FileMode.Open))
            {
                speedData data = (speedData)bf.Deserialize(file);

                speedLevelDATA = data.speedLevel;
            }
        }
    }
    //Jump
    public void SaveJump()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerJumpData.dat with the current jumpLevelDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerJumpData.dat");

        jumpData data = new jumpData();
        data.jumpLevel = jumpLevelDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores jumpLevelDATA from playerJumpData.dat when that file exists.
    /// </summary>
    public void LoadJump()
    {
        if (File.Exists(Application.persistentDataPath + "/playerJumpData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerJumpData.dat", FileMode.Open))
            {
                jumpData data = (jumpData)bf.Deserialize(file);

                jumpLevelDATA = data.jumpLevel;
            }
        }
    }
    //Hero
    public void SaveHero()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerHeroData.dat with the current heroLevelDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerHeroData.dat");

        heroData data = new heroData();
        data.heroLevel = heroLevelDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores heroLevelDATA from playerHeroData.dat when that file exists.
    /// </summary>
    public void LoadHero()
    {
        if (File.Exists(Application.persistentDataPath + "/playerHeroData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerHeroData.dat", FileMode.Open))
            {
                heroData data = (heroData)bf.Deserialize(file);

                heroLevelDATA = data.heroLevel;
            }
        }
    }
    //Skins
    public void SaveSkins()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/playerSkinsData.dat");

        SkinsData data = new SkinsData();
        // The wrapper holds the same array reference, not a copy. It is serialized straight away,
        // though, so later edits to skinsArray stay out of the file until the next SaveSkins.
        data.skins = skinsArray;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// The int[] entry in SaveDataBinder is listed so the array inside SkinsData is among the
    /// accepted types.
    /// </summary>
    public void LoadSkins()
    {
        if (File.Exists(Application.persistentDataPath + "/playerSkinsData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerSkinsData.dat", FileMode.Open))
            {
                SkinsData data = (SkinsData)bf.Deserialize(file);

                // Replaces skinsArray with the array read from the file. Its length is whatever
                // was saved, so code that indexes it cannot assume a fixed size.
                skinsArray = data.skins;
            }
        }
    }
    //Puntuacion
    public void SaveScore()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Writes scoreDATA as the wrapper field scoreMax. Nothing here compares it with a previous
        // value: whatever the property holds is written.
        FileStream file = File.Create(Application.persistentDataPath + "/playerScoreData.dat");

        scoreData data = new scoreData();
        data.scoreMax = scoreDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores scoreDATA from playerScoreData.dat when that file exists.
    /// </summary>
    public void LoadScore()
    {
        if (File.Exists(Application.persistentDataPath + "/playerScoreData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerScoreData.dat", FileMode.Open))
            {
                scoreData data = (scoreData)bf.Deserialize(file);

                scoreDATA = data.scoreMax;
            }
        }
    }
    //tokensCoposNieve
    public void SaveCopos()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // The file name says Hielo while the property and wrapper say Nieve. LoadCopos reads this
        // same playerTokenHieloData.dat.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenHieloData.dat");

        tokensNieveData data = new tokensNieveData();
        data.coposNieve = tokensNieveDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensNieveDATA; MysteryBox checks this count against its cap before adding to it.
    /// </summary>
    public void LoadCopos()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenHieloData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenHieloData.dat", FileMode.Open))
            {
                tokensNieveData data = (tokensNieveData)bf.Deserialize(file);

                tokensNieveDATA = data.coposNieve;
            }
        }
    }
    //tokensRayos
    public void SaveRayos()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerTokenRayoData.dat with tokensRayoDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenRayoData.dat");

        tokensRayoData data = new tokensRayoData();
        data.rayos = tokensRayoDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensRayoDATA from playerTokenRayoData.dat when that file exists.
    /// </summary>
    public void LoadRayos()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenRayoData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenRayoData.dat", FileMode.Open))
            {
                tokensRayoData data = (tokensRayoData)bf.Deserialize(file);

                tokensRayoDATA = data.rayos;
            }
        }
    }
    //tokensGoblin
    public void SaveGoblins()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerTokenGoblinData.dat with tokensGoblinDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenGoblinData.dat");

        tokensGoblinData data = new tokensGoblinData();
        data.goblins = tokensGoblinDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensGoblinDATA from playerTokenGoblinData.dat when that file exists.
    /// </summary>
    public void LoadGoblins()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenGoblinData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenGoblinData.dat", FileMode.Open))
            {
                tokensGoblinData data = (tokensGoblinData)bf.Deserialize(file);

                tokensGoblinDATA = data.goblins;
            }
        }
    }
    //tokensSonic
    public void SaveSonicToken()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerTokenSonicData.dat with tokensSonicDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenSonicData.dat");

        tokensSonicData data = new tokensSonicData();
        data.tokensSonic = tokensSonicDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensSonicDATA when playerTokenSonicData.dat exists.
    /// </summary>
    public void LoadSonicToken()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenSonicData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenSonicData.dat", FileMode.Open))
            {
                tokensSonicData data = (tokensSonicData)bf.Deserialize(file);

                tokensSonicDATA = data.tokensSonic;
            }
        }
    }
    //tokensSaiyan
    public void SaveSaiyanToken()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // MysteryBox calls this after a TokenBola prize increments tokensSaiyanDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenSaiyanData.dat");

        tokensSaiyanData data = new tokensSaiyanData();
        data.tokensSaiyan = tokensSaiyanDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensSaiyanDATA when playerTokenSaiyanData.dat exists.
    /// </summary>
    public void LoadSaiyanToken()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenSaiyanData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenSaiyanData.dat", FileMode.Open))
            {
                tokensSaiyanData data = (tokensSaiyanData)bf.Deserialize(file);

                tokensSaiyanDATA = data.tokensSaiyan;
            }
        }
    }
    //tokensCorgi
    public void SaveCorgiToken()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // MysteryBox calls this after a TokenFluzo prize increments tokensCorgiDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenCorgiData.dat");

        tokensCorgiData data = new tokensCorgiData();
        data.tokensCorgi = tokensCorgiDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensCorgiDATA when playerTokenCorgiData.dat exists.
    /// </summary>
    public void LoadCorgiToken()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenCorgiData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenCorgiData.dat", FileMode.Open))
            {
                tokensCorgiData data = (tokensCorgiData)bf.Deserialize(file);

                tokensCorgiDATA = data.tokensCorgi;
            }
        }
    }
    //tokensRobot
    public void SaveRobotToken()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // MysteryBox calls this after a TokenAltavoz prize increments tokensRobotDATA.
        FileStream file = File.Create(Application.persistentDataPath + "/playerTokenRobotData.dat");

        tokensRobotData data = new tokensRobotData();
        data.tokensRobot = tokensRobotDATA;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores tokensRobotDATA when playerTokenRobotData.dat exists.
    /// </summary>
    public void LoadRobotToken()
    {
        if (File.Exists(Application.persistentDataPath + "/playerTokenRobotData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerTokenRobotData.dat", FileMode.Open))
            {
                tokensRobotData data = (tokensRobotData)bf.Deserialize(file);

                tokensRobotDATA = data.tokensRobot;
            }
        }
    }
    //Animales
    public void SaveAnimales()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerScoreAnimales.dat with localTotalAnimales. LoadAnimales repeats the
        // exact path string.
        FileStream file = File.Create(Application.persistentDataPath + "/playerScoreAnimales.dat");

        scoreAnimales data = new scoreAnimales();
        data.numAnimalies = localTotalAnimales;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores localTotalAnimales when playerScoreAnimales.dat exists.
    /// </summary>
    public void LoadAnimales()
    {
        if (File.Exists(Application.persistentDataPath + "/playerScoreAnimales.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerScoreAnimales.dat", FileMode.Open))
            {
                scoreAnimales data = (scoreAnimales)bf.Deserialize(file);

                localTotalAnimales = data.numAnimalies;
            }
        }
    }
    //NumeroPartidas
    public void SaveNumeroPartidas()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // Overwrites playerNumeroPartidas.dat with localTotalNumPartidas.
        FileStream file = File.Create(Application.persistentDataPath + "/playerNumeroPartidas.dat");

        scorePartidas data = new scorePartidas();
        data.totalPartidas = localTotalNumPartidas;

        bf.Serialize(file, data);
        file.Close();
    }
    /// <summary>
    /// Restores localTotalNumPartidas when playerNumeroPartidas.dat exists; with no file the count
    /// is left as it is.
    /// </summary>
    public void LoadNumeroPartidas()
    {
        if (File.Exists(Application.persistentDataPath + "/playerNumeroPartidas.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerNumeroPartidas.dat", FileMode.Open))
            {
                scorePartidas data = (scorePartidas)bf.Deserialize(file);

                localTotalNumPartidas = data.totalPartidas;
            }
        }
    }
    #endregion
}
