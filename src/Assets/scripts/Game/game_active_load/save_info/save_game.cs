/*
 * Keeps every save slot in a static list, where current_save selects the slot that get_currentGame
 * returns, and writes or reads the whole list as one BinaryFormatter file under
 * persistentDataPath. Achievements live in a separate file handled the same way. Reads go through
 * SaveFileBinder, which rejects any type outside an allowed set before it is built. Per-slot
 * screenshots are stored beside the saves and turned back into sprites for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class saveload_bh
{
    public static List<Game> savedGames = new List<Game>();
    public static Achievements achievements_completed = new Achievements();
    public static Game actualgame;
    public static int current_save = 0;
    static string filename = "/drameNia_darkestVilleCastle_.gd";
    static string achievements_filename = "/dramenia_DVCA.gd";
    static string snapshot_name = "/snapshot_";

    // only lets save data types be read back from disk
    sealed class SaveFileBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the type from its name and assembly; an unknown type (null) or one failing
        /// is_allowed stops the whole read with a SerializationException.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type _type = Type.GetType(typeName + ", " + assemblyName);
            if (_type == null || !is_allowed(_type))
            {
                throw new SerializationException("Type not allowed in save file: " + typeName);
            }
            return _type;
        }

        /// <summary>
        /// Checks recursively: arrays by their element type, then primitives, enums, string,
        /// DateTime and decimal, then anything in the assembly holding Game, then
        /// System.Collections types whose generic arguments all pass; List&lt;Inventory_item&gt;
        /// passes because Inventory_item shares Game's assembly.
        /// </summary>
        static bool is_allowed(Type _type)
        {
            if (_type.IsArray)
                return is_allowed(_type.GetElementType());

            if (_type.IsPrimitive || _type.IsEnum || _type == typeof(string) || _type == typeof(DateTime) || _type == typeof(decimal))
                return true;

            if (_type.Assembly == typeof(Game).Assembly)
                return true;

            if (_type.Namespace == "System.Collections.Generic" || _type.Namespace == "System.Collections")
            {
                foreach (Type _arg in _type.GetGenericArguments())
                {
                    if (!is_allowed(_arg))
                        return false;
                }
                return true;
            }

            return false;
        }
    }

    public static void take_snapshot(int _n)
    {
        //mobile players write the capture under persistentDataPath, where get_snapshot reads it; others need the whole path
        ScreenCapture.CaptureScreenshot((root.mobile ? "" : Application.persistentDataPath) + snapshot_name + _n.ToString());
    }

    public static Sprite get_snapshot(int _n, Rect _rect = default(Rect))
    {
        string name = Application.persistentDataPath + snapshot_name + _n.ToString();
        if (File.Exists(name))
        {
            //read snapshot and rebuild it into a texture we can show
            byte[] _data = File.ReadAllBytes(name);
            // LoadImage replaces this starting size with the image's own size, and the rect below
            // takes that size; its x and y stay as the caller passed them.
            Texture2D _text = new Texture2D(192, 108);
            _text.LoadImage(_data);

            _rect.height = _text.height;
            _rect.width = _text.width;

            // Pivot at the centre and 60 pixels per world unit.
            return Sprite.Create(_text,
                _rect,
                new Vector2(0.5f, 0.5f),
                60f);
        }
        else
        {
            return null;
        }
    }

    public static void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates the file, so each call rewrites all slots, not just the current
        // one.
        FileStream file = File.Create(Application.persistentDataPath + filename);

        bf.Serialize(file, savedGames);
        file.Close();
    }

    public static void Load()
    {
        if (File.Exists(Application.persistentDataPath + filename))
        {
            print("loading from: " + Application.persistentDataPath + filename);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(Application.persistentDataPath + filename, FileMode.Open);
            try
            {
                savedGames = (List<Game>)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
            // Deserialized games skip the Game constructor, so Upgrage gives each one a variables
            // list if it came back null.
            foreach (Game game in savedGames)
            {
                game.Upgrage();
            }
        }
        else
        {
            print("No SaveFile Found!");
        }
    }

    public static void load_game(int _indx)
    {
        // Stores a reference to the slot's object, so changes to actualgame also change
        // savedGames[_indx] until that slot is replaced.
        actualgame = savedGames[_indx];
        actualgame.check_saveFile();
    }

    public static void save_game(int _indx)
    {
        savedGames[_indx] = actualgame;
        Save();
    }

    public static void start_game(int _n)
    {
        current_save = _n;
    }

    public static void start_new_game()
    {
        actualgame = new Game();
    }

    //achievements data load/save
    public static string[] get_all_achievements()
    {
        return achievements_completed.get_all_achievements();
    }

    public static int get_times_played()
    {
        return achievements_completed.times_played;
    }

    public static void add_acheviement(string _name)
    {
        achievements_completed.set_achiev(_name);
    }

    public static void Save_achievements()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + achievements_filename);

        bf.Serialize(file, achievements_completed);
        file.Close();
    }

    public static void Load_achievements()
    {
        // With no file, the Achievements object created at startup stays in use.
        if (File.Exists(Application.persistentDataPath + achievements_filename))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveFileBinder();
            FileStream file = File.Open(Application.persistentDataPath + achievements_filename, FileMode.Open);
            try
            {
                achievements_completed = (Achievements)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
            achievements_completed.check_saveFile();
        }
    }

    public static void create_new_file()
    {
        savedGames.Add(new Game());
        // The new slot becomes the current one; after root.Start's six calls, current_save is 5.
        current_save = savedGames.Count - 1;
    }

    public static void delete_file(int _indx)
    {
        // Resets the slot in memory only; the file keeps the old game until the next Save.
        savedGames[_indx] = new Game();
    }

    public static void select_file(Game _target)
    {
        // IndexOf compares by reference here, since Game does not override Equals; an object not
        // in the list leaves current_save unchanged.
        int index = savedGames.IndexOf(_target);
        if (index != -1)
        {
            current_save = index;
        }
    }

    private static new void print(string _tracedata)
    {
        Debug.Log(_tracedata);
    }

    public static Game game
    {
        get
        {
            return get_currentGame();
        }
    }

    public static Game get_currentGame()
    { 
        return savedGames[current_save];
    }
}
