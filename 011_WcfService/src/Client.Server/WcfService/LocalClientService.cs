/*
 * Serves a desktop client's local settings, appearance and bookkeeping from a store reached
 * through STSHelper, with CacheService.Current as shared session state that most methods read
 * (user name, domain type, theme and color) and many write back (flags, palettes, menus, domains).
 * At startup InitLocalDataBase takes the configuration JSON from GetConfigJson, which may come
 * from an older versioned .dbl file. It rebuilds each user's configuration, language flags, theme
 * colors and custom colors, then deletes the leftover database files. The constructor must fill
 * the ThemeColors groups before GetThemes or HandleThemeColor run. SetCheckUpdate must also run
 * before CheckUpdate. Most per-user table names and keys use the lowercased user name.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.EntityModels.Login;
using Client.EntityModels.Menu;
using Client.MapModels;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Core.ClientService.Model;
using Core.Model;
using Lib.Log;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using File = System.IO.File;
namespace Client.Service.WcfService
{
  public partial class LocalClientService : ViewModelBase
  {
    /// <summary>
    /// Maps the group keys "Normal", "Sketch" and "Common" to their color-name lists. The
    /// constructor fills it once and nothing else adds to it, so GetThemes and HandleThemeColor
    /// throw KeyNotFoundException for any theme name outside these three keys.
    /// </summary>
    private Dictionary<string, List<string>> ThemeColors = new Dictionary<string, List<string>>();
    /// <summary>
    /// Static, so one update check is shared by every instance. CheckUpdate invokes it without a
    /// null test, so SetCheckUpdate must be called first or CheckUpdate throws
    /// NullReferenceException.
    /// </summary>
    private static Func<Task<bool>> CheckUpdateAction { get; set; }

    /// <summary>
    /// Static and optional: ExcuteUpdate does nothing while this is unset.
    /// </summary>
    private static Action ExcuteUpdateAction { get; set; }

    /// <summary>
    /// Builds the ThemeColors groups up front, because GetThemes, and through it
    /// GetCurrentThemeColors, index them directly.
    /// </summary>
    public LocalClientService()
    {
      InitFirstThemeColors();
    }

    public static void SetCheckUpdate(Func<Task<bool>> _CheckUpdateAction)
    {
      CheckUpdateAction = _CheckUpdateAction;
    }

    public static void SetExcuteUpdateAction(Action _ExcuteUpdateAction)
    {
      ExcuteUpdateAction = _ExcuteUpdateAction;
    }

    /// <summary>
    /// Awaits the registered delegate and passes its result through unchanged.
    /// </summary>
    public static async Task<bool> CheckUpdate()
    {
      bool bo = await CheckUpdateAction.Invoke();
      return bo;
    }

    public static void ExcuteUpdate()
    {
      if (ExcuteUpdateAction != null)
      {
        ExcuteUpdateAction();
      }
    }

    /// <summary>
    /// Gives the shape (Version, ShowAdorner, TranslateMode) that SaveTranslateMode hands to
    /// DeserializeAnonymousType. The property names must stay the same as those SaveExtend and
    /// SaveTranslateMode serialize, or stored values will not map back.
    /// </summary>
    public object GetUserExtendInfoDefine()
    {
      return new
      {
        Version = "",
        ShowAdorner = false,
        TranslateMode = StaticService.TranslateMode.normalmode
      };
    }

    /// <summary>
    /// Reads a WAV embedded in the Client.Common assembly through a WPF pack URI and hands its
    /// stream to SoundPlayer.Play, which returns without waiting for playback to end. Any exception
    /// on the way, such as an unresolvable resource, is logged and swallowed, so a missing sound
    /// never interrupts the caller.
    /// </summary>
    public void PlaySound()
    {
      try
      {
        string packUri = "/Client.Common;component/Files/sound.wav";
        Uri uri = null;
        uri = new Uri(packUri, UriKind.RelativeOrAbsolute);
        System.Windows.Resources.StreamResourceInfo info = System.Windows.Application.GetResourceStream(uri);
        System.Media.SoundPlayer sound = new System.Media.SoundPlayer(info.Stream);
        sound.Play();
      }
      catch (Exception ex)
      {
        Log.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// Assembles the three theme groups. Outside China, "Normal" gets the 8 normal names plus the 6
    /// sketch names (14), "Sketch" gets the 8 normal names plus "SteelBlue" (9), and "Common" gets
    /// the 8 normal names alone.
    /// </summary>
    private void InitFirstThemeColors()
    {
      List<string> normalTheme = new List<string> { "Normal", "BiologicalMedicine", "Financial", "InternationalProject", "LegalContract", "Patent", "Ug", "Bo" };
      List<string> sketchTheme = new List<string> { "Purple", "Black", "Blue", "Green", "Red", "Orange" };
      List<string> commonTheme = new List<string> { "SteelBlue" };
      List<string> n = new List<string>();
      List<string> s = new List<string>();
      n.AddRange(normalTheme);
      n.AddRange(sketchTheme);
      s.AddRange(normalTheme);
      s.AddRange(commonTheme);
      // In the China region "SyteZa" goes first in both the Normal and Sketch groups, giving 15
      // and 10 names, while Common keeps its 8.
      if (CountryBase.CountryRegion == CountryRegion.China)
      {
        n.Insert(0, "SyteZa");
        s.Insert(0, "SyteZa");
      }

      // AddToThemeColors keeps the first list stored under a key, so running this again on the
      // same dictionary would not replace any group.
      AddToThemeColors("Normal", n, ThemeColors);
      AddToThemeColors("Sketch", s, ThemeColors);
      // The Common list is the same normalTheme instance, and HandleThemeColor puts these names
      // ahead of every theme's own colors.
      AddToThemeColors("Common", normalTheme, ThemeColors);
    }

    /// <summary>
    /// Goes through every process database that STSHelper.GetProcessDBNames reports for the current
    /// domain path and reads the owner process ID from the first record in it. If the owner is
    /// another live process named "TELBEZO", it kills that process and deletes the database. If the
    /// owner is this process, it remembers the path. Returns that remembered path, or "" when no
    /// database belongs to this process.
    /// </summary>
    public string HandleCloseCTCS()
    {
      var allProcessDBs = STSHelper.GetProcessDBNames(CacheService.Current.DomainPathUnique);
      Log.Info("-------------- ------------------------------", null);
      int currentID = System.Diagnostics.Process.GetCurrentProcess().Id;
      Log.Info("DisposeNotify->Will Exit! Process ID->" + currentID, null);
      Log.Info("DisposeNotify->notifyIcon Disposed! Process ID->" + currentID + "," + CacheService.Current.DomainType.ToString(), null);
      // Only logs how many processes named "TELBEZO" are running and their IDs; the list plays no
      // part in what gets killed or deleted.
      System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcessesByName("TELBEZO");
      Log.Info("DisposeNotify CheckTwice Exists！Count->" + myproc.Length, null);
      string ids = string.Join(",", myproc.Select((System.Diagnostics.Process T) => T.Id.ToString()));
      Log.Info("DisposeNotify CheckTwice Exists！IDS->" + ids, null);
      string currentdbpath = "";
      // An empty result skips the loop, and the method returns "".
      if (allProcessDBs.Count() != 0)
      {
        allProcessDBs.ToList().ForEach(delegate ((string Path, string Version) t)
        {
          try
          {
            // Only the first record is read, matching SaveProcessInfo, which writes one record
            // keyed by its own process ID. An empty table throws IndexOutOfRangeException here,
            // and the catch below deletes that database.
            int processid = GetAllTELBEZOProcessInfos(t.Path)[0].ID;
            System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(processid);
            // The current process is never killed, even when it is named "TELBEZO". A process with
            // some other name is left running and its database kept.
            if (process.ProcessName == "TELBEZO" && process.Id != currentID)
            {
              Log.Info("Killed Other TELBEZO! Process ID->" + process.Id + "," + CacheService.Current.DomainType.ToString(), null);
              process.Kill();
              STSHelper.DeleteDomainDB(t.Path);
            }

            // When several databases name this process, the last one visited is the path returned.
            if (process.Id == currentID)
            {
              currentdbpath = t.Path;
            }
          }
          catch
          {
            // Reached when the record is missing or the recorded process is gone (GetProcessById
            // throws ArgumentException for a process that is not running). The database is then
            // treated as stale and deleted.
            STSHelper.DeleteDomainDB(t.Path);
          }
        });
      }

      Log.Info("--------------------------------------------", null);
      return currentdbpath;
    }

    /// <summary>
    /// Gets a table for a database named "&lt;DomainType&gt;_&lt;processId&gt;", for example
    /// "Ug_4312", and writes one ProcessInfo under key = this process's ID in table
    /// "TELBEZOProcessInfos". HandleCloseCTCS later reads that record back through
    /// GetAllTELBEZOProcessInfos to find which process owns which database.
    /// </summary>
    public void SaveProcessInfo()
    {
      var table = STSHelper.SetNewString(string.Format("{0}_{1}", CacheService.Current.DomainType.ToString(), System.Diagnostics.Process.GetCurrentProcess().Id), CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);
      int key = System.Diagnostics.Process.GetCurrentProcess().Id;
      STSHelper.SetRowByNewDB(table, "TELBEZOProcessInfos", key, new ProcessInfo
      {
        DominType = CacheService.Current.DomainType.ToString(),
        ExtendInfo = null,
        ID = System.Diagnostics.Process.GetCurrentProcess().Id
      });
    }

    /// <summary>
    /// Returns every ProcessInfo in the "TELBEZOProcessInfos" table of the given database (a null
    /// filter), in whatever order STSHelper yields them. HandleCloseCTCS uses only element 0.
    /// </summary>
    public ProcessInfo[] GetAllTELBEZOProcessInfos(string DBPath)
    {
      var paths = STSHelper.FindAllRecordsByNewDB<int, ProcessInfo>(DBPath, "TELBEZOProcessInfos", null).ToArray();
      return paths;
    }

    /// <summary>
    /// Uses the same "&lt;DomainType&gt;_&lt;processId&gt;" naming as SaveProcessInfo, so it
    /// removes a row from this process's own database only.
    /// </summary>
    public void DeleteProcessInfo(int id)
    {
      STSHelper.DeleteRowByNewDB<int, ProcessInfo>(string.Format("{0}_{1}", CacheService.Current.DomainType.ToString(), System.Diagnostics.Process.GetCurrentProcess().Id), "TELBEZOProcessInfos", id);
    }

    /// <summary>
    /// Passes no database name to STSHelper, unlike the other overload, and removes every row the
    /// predicate accepts.
    /// </summary>
    public void DeleteProcessInfo(Func<int, ProcessInfo, bool> pred)
    {
      STSHelper.DeleteRows("TELBEZOProcessInfos", pred);
    }

    /// <summary>
    /// Writes the brushes as one JSON array and overwrites any existing file (append is false). Any
    /// failure, such as a bad path or serialization error, is logged and reported as false.
    /// </summary>
    public bool BuildTelbezoColorFile(string fileName, List<BrushModel> brushes)
    {
      try
      {
        using (StreamWriter sw = new StreamWriter(fileName, false))
        {
          string jsonString = JsonHelper.SerializeObject(brushes);
          sw.Write(jsonString);
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex.Message, ex);
        return false;
      }

      return true;
    }

    /// <summary>
    /// The read happens outside the try, so a missing or unreadable file throws to the caller. Only
    /// JSON that fails to deserialize is logged and turned into null.
    /// </summary>
    public List<BrushModel> LoadTelbezoColorFile(string fileName)
    {
      string path = fileName;
      string jsonString = File.ReadAllText(path);
      try
      {
        var jsonResult = JsonHelper.DeserializeJsonToList<BrushModel>(jsonString);
        return jsonResult;
      }
      catch (Exception ex)
      {
        Log.Error(ex.Message, ex);
        return null;
      }
    }

    /// <summary>
    /// Loads Themes/PallettedColors/&lt;theme&gt;/&lt;color&gt;.xaml from Client.Controls and turns
    /// every key into a BrushModel whose Value is the resource's ToString(). Keys must all be
    /// strings or Cast throws InvalidCastException. If the loaded object is not a
    /// ResourceDictionary, the "as" gives null and reading Keys throws.
    /// </summary>
    public List<BrushModel> GetCurrentXamlBrushes(string themeName, string colorName)
    {
      var currenColorDict = System.Windows.Application.LoadComponent(new Uri("/Client.Controls;component/Themes/PallettedColors/" + themeName + "/" + colorName + ".xaml", UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary;
      var brushes = currenColorDict.Keys.Cast<string>().Select((string T) => new BrushModel
      {
        Name = T,
        Value = currenColorDict[T].ToString()
      }).ToList();
      return brushes;
    }

    /// <summary>
    /// Keeps the brushes of the last applied palette in the session cache; ChangePalletteByXaml
    /// calls this after every switch.
    /// </summary>
    public void SaveTmpBrushes(List<BrushModel> brushes)
    {
      CacheService.Current.TmpBrushes = brushes;
    }

    /// <summary>
    /// Looks in "CustomThemeColor" for the record keyed "&lt;userName&gt;_&lt;themeName&gt;" (user
    /// "user1" and theme "Normal" give "user1_Normal") that also contains the color name, with a
    /// null name matched as "". Returns that color's brush list, or null when no record matches.
    /// </summary>
    public List<BrushModel> GetCustomBrushes(string userName, string themeName, string colorName)
    {
      var beforeColors = STSHelper.FindRecord("CustomThemeColor", delegate (string key, Dictionary<string, List<BrushModel>> record)
      {
        // Testing the color key inside the filter means a found record is sure to contain it, so
        // the indexer at the return cannot miss.
        if (record.Keys.Any((string re) => re == (colorName ?? "")))
        {
          return key == userName + "_" + themeName;
        }

        return false;
      });
      // No matching record means the user has no custom color of that name for this theme, and the
      // caller gets null.
      if (beforeColors == null)
      {
        beforeColors = STSHelper.FindRecord("CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => true);
        return null;
      }

      return beforeColors[colorName ?? ""];
    }

    /// <summary>
    /// Same lookup as GetCustomBrushes, but run against the database file named by dataBase.
    /// InitDBCustomThemeColor and GetCustomColorNamesByNewDB use it to read custom colors from an
    /// older database.
    /// </summary>
    public List<BrushModel> GetCustomBrushesByNewDB(string dataBase, string userName, string themeName, string colorName)
    {
      var beforeColors = STSHelper.FindRecordByNewDB(dataBase, "CustomThemeColor", delegate (string key, Dictionary<string, List<BrushModel>> record)
      {
        if (record.Keys.Any((string re) => re == (colorName ?? "")))
        {
          return key == userName + "_" + themeName;
        }

        return false;
      });
      if (beforeColors == null)
      {
        beforeColors = STSHelper.FindRecordByNewDB(dataBase, "CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => true);
        return null;
      }

      return beforeColors[colorName ?? ""];
    }

    /// <summary>
    /// Collects every "CustomThemeColor" record keyed "&lt;userName&gt;_&lt;themeName&gt;" and
    /// returns their color names (the dictionary keys). It returns null only when FindAllRecords
    /// returns null. Names are not deduplicated, so several matching records can give repeats.
    /// </summary>
    public List<string> GetCustomColorNamesToString(string userName, string themeName)
    {
      var all = STSHelper.FindAllRecords("CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => true);
      var result = STSHelper.FindAllRecords("CustomThemeColor", delegate (string key, Dictionary<string, List<BrushModel>> record)
      {
        string can = ((CacheService.Current.ColorName == null) ? "" : CacheService.Current.ColorName);
        return key == userName + "_" + themeName;
      });
      if (result == null)
      {
        return null;
      }

      List<string> colorNames = STSHelper.FindAllRecords("CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => true).SelectMany((Dictionary<string, List<BrushModel>> T) => T.Keys).ToList();
      IEnumerable<string> colorNamess = (from T in result.SelectMany((Dictionary<string, List<BrushModel>> t) => t.Keys)
                                         select T);
      return colorNamess.ToList();
    }

    /// <summary>
    /// Shows the open dialog limited to *.telbezo files. The tuple is the dialog result (true only
    /// when a file was chosen) and the chosen path, which stays "" on cancel.
    /// </summary>
    public (bool?, string) ShowOpenColorFileDirectory()
    {
      Microsoft.Win32.OpenFileDialog openFile = new Microsoft.Win32.OpenFileDialog
      {
        Filter = "(ctc文件) | *.telbezo;"
      };
      bool? result = openFile.ShowDialog();
      return (result, openFile.FileName);
    }

    /// <summary>
    /// Imports a color file for the current user and theme, using the file name without extension
    /// as the color name. If that name is taken, "(1)" is appended once only: a third import of
    /// Blue.telbezo yields Blue(1) again, and SetCustomColors then replaces the brushes stored
    /// under it.
    /// </summary>
    public bool AddColorFileToCurrentUser(string fileName)
    {
      try
      {
        string colorName = Path.GetFileNameWithoutExtension(fileName);
        if (GetCustomColorNamesToString(CacheService.Current.User.UserName.ToLower(), CacheService.Current.ThemeName).Any((string T) => T == colorName))
        {
          colorName += "(1)";
        }

        // Reads the file line by line as "Name,Value" pairs, not the JSON that
        // BuildTelbezoColorFile writes. A line without a comma throws IndexOutOfRangeException,
        // which the catch logs and turns into false.
        var models = (from T in File.ReadLines(fileName).ToList()
                      select new BrushModel
                      {
                        Name = T.Split(',')[0],
                        Value = T.Split(',')[1]
                      }).ToList();
        // The returned task is not awaited, so true means the file parsed and the save was started
        // on a worker thread, not that it finished.
        SetCustomColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.ThemeName, colorName, models);
        return true;
      }
      catch (Exception ex)
      {
        Log.Error(ex.Message, ex);
        return false;
      }
    }

    public void ExportColorFile()
    {
      using (StreamWriter sw = new StreamWriter("F:\\YK250.telbezo", false))
      {
        sw.Write("1,#FF2F4272" + Environment.NewLine);
      }
    }

    /// <summary>
    /// If the user's "&lt;user&gt;_&lt;theme&gt;" record holds colorName, the color is removed
    /// there and the record written back. DeleteThemeColor then runs with isdelete false, which
    /// only re-checks the first palette. In every other case (no record, empty record, name not
    /// present) DeleteThemeColor runs with isdelete true and removes the palette entry from the
    /// theme list. The result is always true.
    /// </summary>
    public bool DeleteColorBrushes(string userName, string themeName, string colorName)
    {
      var colors = STSHelper.FindRecord("CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => key == userName + "_" + themeName);
      if (colors != null)
      {
        if (colors.Count == 0)
        {
          bool result2 = DeleteThemeColor(userName, colorName);
        }
        else if (colors.Keys.Any((string T) => T == colorName))
        {
          colors.Remove(colorName);
          // Writes the reduced dictionary back under the same "<user>_<theme>" key.
          STSHelper.AddRow("CustomThemeColor", new KeyValuePair<string, Dictionary<string, List<BrushModel>>>(userName + "_" + themeName, colors));
          DeleteThemeColor(userName, colorName, isdelete: false);
        }
        else
        {
          bool result = DeleteThemeColor(userName, colorName);
        }
      }
      else
      {
        bool flag = DeleteThemeColor(userName, colorName);
      }

      return true;
    }

    /// <summary>
    /// Stores what HandleDelThemeColor returns as the user's "ThemeColors" row. Returns false, and
    /// writes nothing, when it returns null because the current theme or color was not found.
    /// </summary>
    public bool DeleteThemeColor(string userName, string colorName, bool isdelete = true)
    {
      var record = HandleDelThemeColor(userName, colorName, isdelete);
      if (record != null)
      {
        STSHelper.AddRow("ThemeColors", new KeyValuePair<string, Dictionary<DomainType, List<StyleToColor>>>(userName, record));
        return true;
      }

      return false;
    }

    /// <summary>
    /// Loads the user's style list for the current domain type and finds the style named by the
    /// checked theme. With isdelete it removes the palette named colorName and marks the first
    /// remaining one checked; without it, it only marks the first one checked. Other palettes keep
    /// their IsChecked values. The result is a one-entry dictionary keyed by the current domain
    /// type, as SetThemeColors builds. An emptied palette list makes First throw
    /// InvalidOperationException.
    /// </summary>
    private Dictionary<DomainType, List<StyleToColor>> HandleDelThemeColor(string userName, string colorName, bool isdelete = true)
    {
      string themeName = GetCurrentThemeName(userName, CacheService.Current.DomainType);
      var obColors = GetCurrentThemeColors(userName, CacheService.Current.DomainType).Select((StyleToColorVModel T) => T.MapVmodelToEntity()).ToList();
      if (obColors.Any((StyleToColor T) => T.StyleName == themeName))
      {
        List<PaletteModel> colorCombos = obColors.First((StyleToColor T) => T.StyleName == themeName).ColorNames;
        if (isdelete)
        {
          if (colorCombos.Any((PaletteModel T) => T.Name == colorName))
          {
            colorCombos.Remove(colorCombos.First((PaletteModel T) => T.Name == colorName));
            colorCombos.First().IsChecked = true;
            Dictionary<DomainType, List<StyleToColor>> dicResult = new Dictionary<DomainType, List<StyleToColor>>();
            dicResult.Add(CacheService.Current.DomainType, obColors);
            return dicResult;
          }
        }
        else
        {
          colorCombos.First().IsChecked = true;
          Dictionary<DomainType, List<StyleToColor>> dicResult2 = new Dictionary<DomainType, List<StyleToColor>>();
          dicResult2.Add(CacheService.Current.DomainType, obColors);
          return dicResult2;
        }
      }

      return null;
    }

    /// <summary>
    /// Runs on a worker thread. It loads the "&lt;user&gt;_&lt;theme&gt;" record and either
    /// replaces the brushes of an existing color name or adds a new entry. With no record it starts
    /// a fresh dictionary holding only this color. The whole dictionary is then written back with
    /// AddRow, and the task result is always true.
    /// </summary>
    public Task<bool> SetCustomColors(string userName, string themeName, string colorName, List<BrushModel> brushes)
    {
      return Task.Run(delegate
      {
        Dictionary<string, List<BrushModel>> obColors = new Dictionary<string, List<BrushModel>>();
        var beforeColors = STSHelper.FindRecord("CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => key == userName + "_" + themeName);
        if (beforeColors != null)
        {
          if (beforeColors.Keys.Any((string T) => T == colorName))
          {
            beforeColors[colorName] = brushes;
          }
          else
          {
            beforeColors.Add(colorName ?? "", brushes);
          }

          obColors = beforeColors;
        }
        else
        {
          obColors.Add(colorName ?? "", brushes);
        }

        STSHelper.AddRow("CustomThemeColor", new KeyValuePair<string, Dictionary<string, List<BrushModel>>>(userName + "_" + themeName, obColors));
        return true;
      });
    }

    /// <summary>
    /// Like GetCurrentXamlBrushes but returns each key with its brush color as text in "#AARRGGBB"
    /// form. Every value must be a SolidColorBrush; any other value makes the "as" give null and
    /// the Color access throw.
    /// </summary>
    public List<(string Name, string Colors)> GetColorBrushes(string themeName, string colorName)
    {
      string path = "Client.Controls;component/Themes/PallettedColors/" + themeName + "/" + colorName + ".xaml";
      var langRd = System.Windows.Application.LoadComponent(new Uri(path, UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary;
      var dictresults = langRd.Keys.Cast<string>().Select((string key) => (Name: key, Colors: (langRd[key] as System.Windows.Media.SolidColorBrush).Color.ToString())).ToList();
      return dictresults;
    }

    /// <summary>
    /// Rebuilds every stored user configuration from the configuration JSON, without the version
    /// check or flag and theme setup that InitLocalDataBase does. Returns false when GetConfigJson
    /// supplies no JSON, otherwise true.
    /// </summary>
    public bool UpdateLocalDataBase()
    {
      var configJson = GetConfigJson();
      if (configJson.Item1 != null)
      {
        var JsonResult = JsonHelper.DeserializeJsonToObject<object>(configJson.Item1);
        var anonymous = JsonToAnonymousObject.ToAnonymousDic(JsonResult);
        // The JSON must hold a "content" list of per-user dictionaries. A missing key throws
        // KeyNotFoundException, and a value of another type gives null, so ForEach throws.
        var clist = anonymous["content"] as List<Dictionary<string, object>>;
        clist.ForEach(delegate (Dictionary<string, object> T)
        {
          UserConfiguration UserConfiguration = new UserConfiguration();
          List<string> plist = new List<string>();
          // Every public property of UserConfiguration, ExtendInfo included, is copied from the
          // entry of the same name. A missing entry or a value that will not convert is logged,
          // and that property keeps its default.
          plist = (from T0 in typeof(UserConfiguration).GetProperties().ToList()
                   select T0.Name).ToList();
          plist.ForEach(delegate (string pName)
          {
            try
            {
              typeof(UserConfiguration).GetProperty(pName).SetValue(UserConfiguration, GetConfigurationValue(typeof(UserConfiguration).GetProperty(pName).PropertyType, T[pName]));
            }
            catch (Exception ex2)
            {
              Log.Error("UserConfiguration Exception", ex2);
            }
          });
          // Each save also rewrites the ConfigJson row from all stored configurations, so with N
          // users the snapshot is rebuilt N times.
          SetUserConfiguration(UserConfiguration.UserName, UserConfiguration);
        });
      }
      else
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Gets (json, older database path, other .dbl files) from GetConfigJson. With no JSON it sets
    /// IsShowGuide and returns false. With JSON whose version differs from the running version, it
    /// rebuilds every user's configuration, flags, theme colors and, when an older database exists,
    /// custom colors. In all cases it then deletes the other .dbl files except the older database.
    /// </summary>
    public bool InitLocalDataBase()
    {
      bool result = true;
      var CJson = GetConfigJson();
      if (CJson.Item1 != null)
      {
        var JsonResult = JsonHelper.DeserializeJsonToObject<object>(CJson.Item1);
        var anonymous = JsonToAnonymousObject.ToAnonymousDic(JsonResult);
        var clist = anonymous["content"] as List<Dictionary<string, object>>;
        string version = GetJVersion(clist);
        if (version != CacheService.Current.Version)
        {
          CacheService.Current.IsShowGuide = true;
          clist.ForEach(delegate (Dictionary<string, object> T)
          {
            UserConfiguration UserConfiguration = new UserConfiguration();
            // HandleExtendInfo stamps the running version into ExtendInfo and returns an empty
            // list. keys is then replaced by every property name except ExtendInfo, so the loop
            // below cannot overwrite the stamped value. This call is outside any try, so a missing
            // "ExtendInfo" entry or bad JSON ends InitLocalDataBase with an exception.
            var keys = HandleExtendInfo(T, UserConfiguration);
            keys = (from T0 in typeof(UserConfiguration).GetProperties().ToList().Where((System.Reflection.PropertyInfo T1) => T1.Name != "ExtendInfo")
                    select T0.Name).ToList();
            keys.ForEach(delegate (string pName)
            {
              try
              {
                typeof(UserConfiguration).GetProperty(pName).SetValue(UserConfiguration, GetConfigurationValue(typeof(UserConfiguration).GetProperty(pName).PropertyType, T[pName]));
              }
              catch (Exception ex)
              {
                Log.Error("UserConfiguration Exception", ex);
                // Unlike UpdateLocalDataBase, each property that fails to convert is also shown to
                // the user in a message box.
                System.Windows.MessageBox.Show(ex.Message);
              }
            });
            SetUserConfiguration(UserConfiguration.UserName, UserConfiguration);
            try
            {
              // Order matters: the configuration is saved first, then flags, then theme colors,
              // then custom colors, which InitDBCustomThemeColor copies one by one from the older
              // database named in Item2.
              InitDBFlagInfos(UserConfiguration);
              InitDBThemeColors(UserConfiguration);
              if (CJson.Item2 != null)
              {
                InitDBCustomThemeColor(CJson.Item2, UserConfiguration);
              }
            }
            catch (Exception ex3)
            {
              // Any failure drops the FlagInfos, ThemeColors and CustomThemeColor tables and
              // deletes the older database. Later lookups then rebuild defaults:
              // GetCurrentThemeColors falls back to GetThemes and GetUserFlags to the default
              // flags.
              Log.Error(ex3.Message, ex3);
              STSHelper.DeleteTable("FlagInfos");
              STSHelper.DeleteTable("ThemeColors");
              STSHelper.DeleteTable("CustomThemeColor");
              if (CJson.Item2 != null)
              {
                File.Delete(CJson.Item2);
              }
            }
          });
        }
      }
      else
      {
        CacheService.Current.IsShowGuide = true;
        result = false;
      }

      // Item3 is built with ToArray, so it is never null. Every listed file is deleted except the
      // one equal to Item2. When Item2 is null, as when the current database already exists, all
      // other .dbl files go.
      if (CJson.Item3.Count() != 0)
      {
        CJson.Item3.ToList().ForEach(delegate (string db)
        {
          if (db != CJson.Item2)
          {
            File.Delete(db);
          }
        });
      }

      return result;
    }

    /// <summary>
    /// The value of a UserConfiguration property of this type, read from the stored configuration JSON.
    /// </summary>
    private static object GetConfigurationValue(Type type, object value)
    {
      // Conversion by target type. double and bool are parsed from the value's text. Enums are
      // parsed by name, and an unknown name throws ArgumentException. The two collection types are
      // flattened from list-of-dictionary JSON. Every other type receives the value's ToString(),
      // so a property of another non-string type makes SetValue throw ArgumentException, which
      // both callers log.
      if (type == typeof(double))
      {
        return double.Parse(value.ToString());
      }
      else if (type == typeof(bool))
      {
        return bool.Parse(value.ToString());
      }
      else if (type.BaseType == typeof(Enum))
      {
        return Enum.Parse(type, value.ToString());
      }
      else if (type == typeof(List<string>))
      {
        // Flattens every value of every dictionary in the list: [{"a":"en"},{"b":"zs"}] becomes
        // ["en","zs"]. A value that is not such a list gives null, and SelectMany throws
        // ArgumentNullException.
        var rets = value as List<Dictionary<string, object>>;
        return rets.SelectMany((Dictionary<string, object> T0) => T0.Values).Select((object T1) => T1.ToString())
          .ToList();
      }
      else if (type == typeof(Dictionary<string, List<string>>))
      {
        // Each key maps to a flattened list of the same kind:
        // {"Normal":[{"x":"Blue"},{"y":"Red"}]} becomes Normal → ["Blue","Red"].
        var rets2 = value as Dictionary<string, object>;
        return (from key in rets2.Keys
                select new
                {
                  Key = key,
                  Value = rets2[key] as List<Dictionary<string, object>>
                })
          .ToDictionary(YK => YK.Key, YK => (from yyr in YK.Value.SelectMany((Dictionary<string, object> yym) => yym.Values)
                                             select yyr.ToString()).ToList());
      }
      else
      {
        return value.ToString();
      }
    }

    /// <summary>
    /// Parses the user's ExtendInfo JSON, overwrites its "Version" with the running version and
    /// stores the re-serialized text on the configuration. Other keys in ExtendInfo are kept. The
    /// returned list is always empty.
    /// </summary>
    private static List<string> HandleExtendInfo(Dictionary<string, object> T, UserConfiguration UserConfiguration)
    {
      dynamic extendInfoJsonResult = JsonHelper.DeserializeJsonToObject<object>(T["ExtendInfo"].ToString());
      extendInfoJsonResult["Version"] = CacheService.Current.Version;
      dynamic extendInfo = JsonHelper.SerializeObject(extendInfoJsonResult);
      List<string> keys = new List<string>();
      UserConfiguration.ExtendInfo = extendInfo;
      return keys;
    }

    /// <summary>
    /// Makes one FlagInfo per language code in UserConfiguration.Flags, with images
    /// "&lt;code&gt;_small.png", "&lt;code&gt;_selected.png" and "&lt;code&gt;_normal.png", then
    /// marks the source and target codes. Flags ["en","zs"] with source "en" and target "zs" mark
    /// en as source and zs as target. A source or target code missing from Flags makes First throw
    /// InvalidOperationException, which InitLocalDataBase catches.
    /// </summary>
    private void InitDBFlagInfos(UserConfiguration UserConfiguration)
    {
      var allFlags = new List<FlagInfo>();
      allFlags = (from flag in UserConfiguration.Flags
                  select new FlagInfo
                  {
                    ImageUrlSmall = "/Client.Common;component/Images/Flags/" + flag + "_small.png",
                    ImageUrlChecked = "/Client.Common;component/Images/Flags/" + flag + "_selected.png",
                    ImageUrl = "/Client.Common;component/Images/Flags/" + flag + "_normal.png",
                    LangCode = flag
                  }).ToList();
      allFlags.First((FlagInfo t) => t.LangCode == UserConfiguration.SoureLangCode).IsSourceLang = true;
      allFlags.First((FlagInfo t) => t.LangCode == UserConfiguration.TargetLangCode).IsTargetLang = true;
      // The save runs on a task that is started, not awaited. It also replaces
      // CacheService.Current.Flags with this user's flags.
      SaveUserFlagsByName(allFlags, UserConfiguration.UserName);
    }

    /// <summary>
    /// Builds one style per name in UserConfiguration.Themes from that user's own color lists,
    /// marks the configured theme and color as checked, and saves them under the user and domain
    /// type. Colors must hold an entry for every listed theme, and HandleThemeColor indexes
    /// ThemeColors by the same name, so only "Normal", "Sketch" or "Common" pass.
    /// </summary>
    private void InitDBThemeColors(UserConfiguration UserConfiguration)
    {
      List<StyleToColor> styles = new List<StyleToColor>();
      UserConfiguration.Themes.ForEach(delegate (string theme)
      {
        HandleThemeColor(theme, UserConfiguration.Colors[theme], styles);
      });
      // A configured theme or color that was not built makes First throw
      // InvalidOperationException. InitLocalDataBase catches it and drops the theme tables.
      StyleToColor ob = styles.First((StyleToColor style) => style.StyleName == UserConfiguration.ThemeName);
      ob.IsChecked = true;
      PaletteModel pmodel = ob.ColorNames.First((PaletteModel C) => C.Name == UserConfiguration.ColorName);
      pmodel.IsChecked = true;
      // The domain type is kept as text in the configuration; "Ug", for example, parses to
      // DomainType.Ug.
      SetThemeColors(UserConfiguration.UserName, (DomainType)Enum.Parse(typeof(DomainType), UserConfiguration.DomainType), styles);
    }

    /// <summary>
    /// Turns Colors into (theme, color) pairs: {"Normal":["Blue","Red"]} gives (Normal, Blue) and
    /// (Normal, Red). For each pair that has custom brushes in the older database, it copies them
    /// into the current store.
    /// </summary>
    private void InitDBCustomThemeColor(string oldDBName, UserConfiguration UserConfiguration)
    {
      var tolist = UserConfiguration.Colors.SelectMany((KeyValuePair<string, List<string>> them) => them.Value, (KeyValuePair<string, List<string>> Y, string K) => new
      {
        Key = Y.Key,
        Value = K
      }).Select(YK => new
      {
        ThemeName = YK.Key,
        ColorName = YK.Value
      }).ToList();
      tolist.ForEach(yk =>
      {
        var brushes = GetCustomBrushesByNewDB(oldDBName, UserConfiguration.UserName, yk.ThemeName, yk.ColorName);
        if (brushes != null)
        {
          // Waiting on each copy makes all of them finish before InitLocalDataBase continues. A
          // failed copy surfaces as AggregateException inside the caller's try.
          SetCustomColors(UserConfiguration.UserName, yk.ThemeName, yk.ColorName, brushes).Wait();
        }
      });
    }

    /// <summary>
    /// Reads "Version" from the ExtendInfo JSON of the first configuration only, and treats it as
    /// the version of the whole JSON. Returns null when that ExtendInfo is null or cannot be
    /// parsed. An empty list or a missing "ExtendInfo" key throws before the try.
    /// </summary>
    private string GetJVersion(List<Dictionary<string, object>> clist)
    {
      if (clist[0]["ExtendInfo"] != null)
      {
        try
        {
          var jResult = JsonHelper.DeserializeJsonToObject<object>(clist[0]["ExtendInfo"].ToString());
          var jDic = JsonToAnonymousObject.ToAnonymousDic(jResult);
          return jDic["Version"].ToString();
        }
        catch (Exception ex)
        {
          Log.Error(ex.Message, ex);
          return null;
        }
      }

      return null;
    }

    public void SaveTranslateMode(UserConfigurationVModel useConfig, StaticService.TranslateMode TranslateMode)
    {
      object JsonObj = JsonHelper.DeserializeAnonymousType(useConfig.ExtendInfo, GetUserExtendInfoDefine());
      // ExtendInfo is rebuilt from the cached Version and ShowAdorner plus the new mode, so keys
      // other than these three in the old ExtendInfo are not kept.
      var xx = new
      {
        Version = CacheService.Current.Version,
        ShowAdorner = CacheService.Current.ShowAdorner,
        TranslateMode = TranslateMode
      };
      string fillJson = JsonHelper.SerializeObject(xx);
      useConfig.ExtendInfo = fillJson;
      SetUserConfiguration(useConfig.UserName, UserConfigurationMapper.MapVmodelToEntity(useConfig));
      // The cache is updated only after the configuration has been saved.
      CacheService.Current.TranslateMode = TranslateMode;
    }

    /// <summary>
    /// Builds the same three-field ExtendInfo from the cache. With isSave false only the object in
    /// memory changes, and nothing is stored.
    /// </summary>
    public void SaveExtend(UserConfiguration config, bool isSave = true)
    {
      var xx = new
      {
        Version = CacheService.Current.Version,
        ShowAdorner = CacheService.Current.ShowAdorner,
        TranslateMode = CacheService.Current.TranslateMode
      };
      string fillJson = JsonHelper.SerializeObject(xx);
      config.ExtendInfo = fillJson;
      if (isSave)
      {
        SetUserConfiguration(config.UserName, config);
      }
    }

    /// <summary>
    /// Stores the configuration under the lowercased user name and then re-serializes every stored
    /// configuration into the ConfigJson row. This keeps the snapshot that GetConfigJson reads
    /// after an upgrade up to date. Only the first write's result is returned.
    /// </summary>
    public bool SetUserConfiguration(string userName, UserConfiguration UserConfiguration)
    {
      bool rs = STSHelper.SetRow("UserConfiguration", userName.ToLower(), UserConfiguration);
      List<UserConfigurationVModel> rets = GetAllUserConfigurations();
      SetConfigJson(JsonHelper.SerializeObject(rets));
      return rs;
    }

    /// <summary>
    /// A null predicate matches any record, so the caller gets whichever record FindRecord returns
    /// first.
    /// </summary>
    public UserConfigurationVModel GetUserConfiguration(Func<string, UserConfiguration, bool> predicate = null)
    {
      var results = STSHelper.FindRecord("UserConfiguration", (string k, UserConfiguration v) => predicate == null || predicate(k, v));
      return UserConfigurationMapper.MapEntityToVModel(results);
    }

    public List<UserConfigurationVModel> GetAllUserConfigurations(Func<string, UserConfiguration, bool> predicate = null)
    {
      var results = STSHelper.FindAllRecords("UserConfiguration", (string k, UserConfiguration v) => predicate == null || predicate(k, v));
      return (from T in results
              select UserConfigurationMapper.MapEntityToVModel(T)).ToList();
    }

    /// <summary>
    /// Returns (configuration JSON, path of the newest older database, every .dbl file other than
    /// the current one), looking in the current database's directory. Older files are matched by
    /// the name pattern "&lt;ProjectName&gt;&lt;version&gt;_&lt;DomainType&gt;.dbl". The newest one
    /// can replace the JSON read from the current store.
    /// </summary>
    public (string UserConfiguration, string DBPath, string[] Del) GetConfigJson()
    {
      string currentDB = Path.GetFileName(STSHelper.DataBase);
      string dbDir = Path.GetDirectoryName(STSHelper.DataBase);
      var dbFiles = new DirectoryInfo(dbDir).GetFiles().Where((FileInfo file) => Path.GetExtension(file.Name) == ".dbl")
        .ToList();
      string json = STSHelper.FindRecord("ConfigJson", (string k, string v) => k == "ConfigJson");
      string oldDBName = null;
      Func<string, string> getVersion = delegate (string str)
      {
        string result = null;
        str = Path.GetFileNameWithoutExtension(str);
        string projname = CacheService.Current.ProjectName;
        if (str.StartsWith(projname) && str.EndsWith("_" + CacheService.Current.DomainType.ToString()))
        {
          try
          {
            result = str.Substring(projname.Length, str.Length - projname.Length).Substring(0, str.Length - projname.Length - CacheService.Current.DomainType.ToString().Length - 1);
          }
          catch (Exception ex)
          {
            Log.Error(ex.Message, ex);
            result = null;
          }
        }

        return result;
      };
      // Only files other than the current database can supply an older configuration.
      if (dbFiles.Any((FileInfo T) => T.Name != currentDB))
      {
        var p2 = dbFiles.Where((FileInfo t) => t.Name != currentDB).Select(delegate (FileInfo db)
        {
          string dbVersion = getVersion(db.Name);
          // Files whose names do not fit the pattern become an empty pair and are filtered out on
          // the next line.
          return string.IsNullOrEmpty(dbVersion) ? (Path: string.Empty, Version: string.Empty) : (Path: Path.Combine(dbDir, db.Name), Version: dbVersion);
        });
        var validDBs = p2.Where(((string Path, string Version) T) => T.Path != string.Empty && T.Version != string.Empty).ToList();
        if (validDBs.Count != 0)
        {
          oldDBName = validDBs.ToDictionary(P => P.Version)[
                         validDBs.OrderBy(F =>
                          {
                            try
                            {
                              Version Vs = new Version(F.Version);
                              return Vs;
                            }
                            catch (Exception ex)
                            {
                              Log.Error(ex.Message, ex);
                              return new Version();
                            }
                          }).Last().Version].Path;
          if (!string.IsNullOrEmpty(oldDBName))
          {
            try
            {
              string ver = null;
              string vers = null;
              // oldDBName is a full path. getVersion strips the directory and extension, so it
              // reads the version from paths as well as bare names.
              ver = getVersion(oldDBName);
              vers = getVersion(currentDB);
              // Acts only when both versions parse and differ. Otherwise the JSON read from the
              // current store is kept.
              if (ver != null && vers != null && new Version(vers) != new Version(ver))
              {
                if (new Version(ver) < new Version("2.0.0.0"))
                {
                  File.Delete(oldDBName);
                }
                else
                {
                  json = STSHelper.FindRecordByNewDB(oldDBName, "ConfigJson", (string k, string v) => k == "ConfigJson");
                }
              }
            }
            catch (Exception ex2)
            {
              Log.Error(ex2.Message, ex2);
              // A malformed version string or an unreadable older database discards the JSON
              // entirely, so the caller sees no configuration.
              json = null;
            }
          }
        }
      }

      // If the current database file already exists in the directory, JSON and path come back
      // null, so InitLocalDataBase shows the guide and skips the rebuild. The JSON is used only
      // when the current file is not yet present. The list of other files comes back either way.
      return dbFiles.Any((FileInfo T) => T.Name == currentDB) ? (null, null, dbFiles.Where((FileInfo D) => D.Name != currentDB).Select((FileInfo d) => d.FullName).ToArray()) : (json, oldDBName, dbFiles.Where((FileInfo D) => D.Name != currentDB).Select((FileInfo d) => d.FullName).ToArray());
    }

    /// <summary>
    /// Keeps the whole snapshot as one row (table "ConfigJson", key "ConfigJson"). Returns true
    /// whatever SetRow reports.
    /// </summary>
    public bool SetConfigJson(string JString)
    {
      STSHelper.SetRow("ConfigJson", "ConfigJson", JString);
      return true;
    }

    /// <summary>
    /// Runs on the UI thread through the dispatcher. It sets IsImage on the "paletteManager"
    /// resource, which must be in the first merged dictionary. Access is dynamic, so a missing
    /// resource or property fails only at run time.
    /// </summary>
    public void EnableIsImage(bool isimage)
    {
      System.Windows.Application.Current.Dispatcher.Invoke<object>(delegate
      {
        dynamic container = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"];
        container.IsImage = isimage;
        return container.IsImage;
      });
    }

    /// <summary>
    /// async void, so callers cannot await it or see its errors. Every step is inside the try,
    /// which logs failures and shows the chat-address error message. In the China region the
    /// configured ChatAddress is opened as it is. Elsewhere a per-user URL is requested from
    /// ClientManager.CreateChatUrl and opened only when one comes back.
    /// </summary>
    public async void HandleChatAddress()
    {
      string chatAddress = ConfigurationManager.AppSettings["ChatAddress"];
      try
      {
        if (CountryBase.CountryRegion == CountryRegion.China)
        {
          OpenTransletedFile(chatAddress);
          return;
        }

        Log.Info("CreateChatUrl->" + chatAddress + "," + CacheService.Current.User.UserName.ToLower(), null);
        string result = await ClientManager.CreateChatUrl(chatAddress, CacheService.Current.User.UserName.ToLower(), CacheService.Current.User.Password);
        Log.Info("CreateChatUrl->" + result, null);
        if (result != null)
        {
          OpenTransletedFile(result);
        }
      }
      catch (Exception ex)
      {
        Log.Error("CreateChatUrl Error！", ex);
        MessageBase.Info(LanguageManager.Lang.StringError_ChatAddressError);
      }
    }

    /// <summary>
    /// Same dialog pattern as ShowOpenColorFileDirectory, limited to .xls, .xlsx and .tmx sample
    /// files, with a localized label.
    /// </summary>
    public (bool?, string) ShowOpenSampleDirectory()
    {
      Microsoft.Win32.OpenFileDialog openFile = new Microsoft.Win32.OpenFileDialog
      {
        Filter = "(" + LanguageManager.Lang.StringCode_DemoFileType + ") | *.xls; *.xlsx; *.tmx"
      };
      bool? result = openFile.ShowDialog();
      return (result, openFile.FileName);
    }

    /// <summary>
    /// Records the flag in the cache, then through dynamic access points the TimeSpanManager
    /// resource's Unit.Source at the Normal time-span dictionary.
    /// </summary>
    public void ChangeTimeSpan(bool isZero)
    {
      CacheService.Current.IsZero = isZero;
      var dic = System.Windows.Application.LoadComponent(new Uri("/Client.Controls;component/Themes/GenericV2.xaml", UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary;
      dynamic container = dic["TimeSpanManager"];
      container.Unit.Source = new Uri("/Client.Controls;component/Themes/TimeSpanManager/Normal.xaml", UriKind.RelativeOrAbsolute);
    }

    /// <summary>
    /// Finds the user's "ThemeColors" record that has an entry for this domain type. If there is
    /// none, it saves the GetThemes defaults and reads again. It returns the first value list of
    /// the record, which is this domain's list because SetThemeColors and DeleteThemeColor store
    /// one-entry dictionaries.
    /// </summary>
    public List<StyleToColorVModel> GetCurrentThemeColors(string userName, DomainType DomainType)
    {
      var obColors = STSHelper.FindRecord("ThemeColors", (string key, Dictionary<DomainType, List<StyleToColor>> record) => record.Keys.Any((DomainType re) => re == DomainType) && key == userName);
      if (obColors == null)
      {
        SetThemeColors(userName, DomainType, GetThemes());
        obColors = STSHelper.FindRecord("ThemeColors", (string key, Dictionary<DomainType, List<StyleToColor>> record) => record.Keys.Any((DomainType re) => re == DomainType) && key == userName);
      }

      var rets = (from T in obColors.Values.Cast<List<StyleToColor>>().ToList()[0]
                  select T.MapEntityToVModel()).ToList();
      return rets;
    }

    /// <summary>
    /// Runs on a worker thread and adds the user's custom colors for the current theme to source,
    /// each with CoreColor from its "ESMainColor" brush. If the current color is a custom one,
    /// every built-in entry is unchecked first, so only the custom entry with the current name
    /// stays checked. source itself is changed and returned.
    /// </summary>
    public Task<List<PaletteModelVModel>> GetCustomColorNames(string userName, List<PaletteModelVModel> source)
    {
      return Task.Run(delegate
      {
        var customColors = GetCustomColorNamesToString(userName, CacheService.Current.ThemeName);
        if (customColors == null)
        {
          return source;
        }

        if (CacheService.Current.ColorName != null && customColors.Any((string t) => t == CacheService.Current.ColorName))
        {
          source.ForEach(delegate (PaletteModelVModel s)
          {
            s.IsChecked = false;
          });
        }

        customColors.ForEach(delegate (string name)
        {
          source.Add(new PaletteModelVModel
          {
            Name = name,
            IsCustom = true,
            CoreColor = GetCustomBrushes(userName, CacheService.Current.ThemeName, name).First((BrushModel T) => T.Name == "ESMainColor").Value,
            IsChecked = (name == CacheService.Current.ColorName)
          });
        });
        return source;
      });
    }

    /// <summary>
    /// Same as GetCustomColorNames, but names and brushes come from another database file. The ?.
    /// turns a missing record into null, so source comes back unchanged.
    /// </summary>
    public Task<List<PaletteModelVModel>> GetCustomColorNamesByNewDB(string dataBase, string userName, List<PaletteModelVModel> source)
    {
      return Task.Run(delegate
      {
        var customColors = STSHelper.FindRecordByNewDB(dataBase, "CustomThemeColor", (string key, Dictionary<string, List<BrushModel>> record) => key == userName + "_" + CacheService.Current.ThemeName)?.Keys.ToList();
        if (customColors == null)
        {
          return source;
        }

        if (CacheService.Current.ColorName != null && customColors.Any((string t) => t == CacheService.Current.ColorName))
        {
          source.ForEach(delegate (PaletteModelVModel s)
          {
            s.IsChecked = false;
          });
        }

        customColors.ForEach(delegate (string name)
        {
          source.Add(new PaletteModelVModel
          {
            Name = name,
            IsCustom = true,
            CoreColor = GetCustomBrushesByNewDB(dataBase, userName, CacheService.Current.ThemeName, name).First((BrushModel T) => T.Name == "ESMainColor").Value,
            IsChecked = (name == CacheService.Current.ColorName)
          });
        });
        return source;
      });
    }

    /// <summary>
    /// Returns the name of the checked style. If none is checked, FirstOrDefault gives null and
    /// reading StyleName throws NullReferenceException.
    /// </summary>
    public string GetCurrentThemeName(string userName, DomainType DomainType)
    {
      var obColors = GetCurrentThemeColors(userName, DomainType);
      StyleToColorVModel obStyle = obColors.FirstOrDefault((StyleToColorVModel t) => t.IsChecked);
      return obStyle.StyleName;
    }

    public List<string> GetAllThemeNames(string userName, DomainType DomainType)
    {
      var obColors = GetCurrentThemeColors(userName, DomainType);
      return (from T in obColors
              select T.StyleName).ToList();
    }

    /// <summary>
    /// An unknown ThemeName makes FirstOrDefault return null and the ColorNames access throw.
    /// </summary>
    public List<string> GetAllThemeColorNames(string userName, DomainType DomainType, string ThemeName)
    {
      var obColors = GetCurrentThemeColors(userName, DomainType);
      return (from t in obColors.FirstOrDefault((StyleToColorVModel t) => t.StyleName == ThemeName).ColorNames
              select t.Name).ToList();
    }

    /// <summary>
    /// Reads the checked style and then its checked palette; both must exist or a
    /// NullReferenceException follows.
    /// </summary>
    public string GetCurrentColorName(string userName, DomainType DomainType)
    {
      var obColors = GetCurrentThemeColors(userName, DomainType);
      StyleToColorVModel obStyle = obColors.FirstOrDefault((StyleToColorVModel t) => t.IsChecked);
      PaletteModelVModel obPmodel = obStyle.ColorNames.FirstOrDefault((PaletteModelVModel t) => t.IsChecked);
      return obPmodel.Name;
    }

    /// <summary>
    /// Wraps the styles in a one-entry dictionary keyed by domainType and adds it as the user's
    /// "ThemeColors" row. Always returns true.
    /// </summary>
    public bool SetThemeColors(string userName, Core.Model.DomainType domainType, List<StyleToColor> styles)
    {
      List<StyleToColor> ob = styles;
      Dictionary<DomainType, List<StyleToColor>> obdic = new Dictionary<DomainType, List<StyleToColor>>();
      obdic.Add(domainType, ob);
      STSHelper.AddRow("ThemeColors", new KeyValuePair<string, Dictionary<DomainType, List<StyleToColor>>>(userName, obdic));
      return true;
    }

    /// <summary>
    /// Adds only when the key is absent, so the first list stored under a key wins. Returns the
    /// same dictionary for chaining.
    /// </summary>
    private Dictionary<string, List<string>> AddToThemeColors(string key, List<string> values, Dictionary<string, List<string>> dics)
    {
      if (!dics.Keys.Any((string ke) => ke == key))
      {
        dics.Add(key, values);
      }

      return dics;
    }

    /// <summary>
    /// Builds the default styles "Normal" then "Sketch" from the ThemeColors groups, checks Normal,
    /// and in it checks the palette named after the current domain type. DomainType Ug checks the
    /// "Ug" palette. A domain type with no palette of that name makes First throw
    /// InvalidOperationException.
    /// </summary>
    public List<StyleToColor> GetThemes()
    {
      List<StyleToColor> Themes = new List<StyleToColor>();
      List<string> ThemeName = new List<string> { "Normal", "Sketch" };
      ThemeName.ForEach(delegate (string themeName)
      {
        List<string> colors;
        // "Normal" is built inside its case and returns. "Sketch" breaks out to the code below the
        // switch. Any other name returns without adding a style.
        switch (themeName)
        {
          default:
            return;
          case "Normal":
            colors = ThemeColors[themeName];
            HandleThemeColor("Normal", colors, Themes);
            return;
          case "Sketch":
            break;
        }

        List<string> colors2 = ThemeColors[themeName];
        HandleThemeColor("Sketch", colors2, Themes);
      });
      Themes[0].IsChecked = true;
      Themes[0].ColorNames.First((PaletteModel t) => t.Name == CacheService.Current.DomainType.ToString()).IsChecked = true;
      return Themes;
    }

    /// <summary>
    /// The palette names are the Common names followed by those of colors that also appear in
    /// ThemeColors[themeName], with repeats dropped in first-seen order. Outside China, Normal
    /// gives 8 + 14 names, which reduce to 14, and Sketch gives 8 + 9, which reduce to 9. In China,
    /// "SyteZa" lands ninth, right after the common names. One StyleToColor is appended to Themes.
    /// </summary>
    private List<StyleToColor> HandleThemeColor(string themeName, List<string> colors, List<StyleToColor> Themes)
    {
      List<PaletteModel> pmodels = new List<PaletteModel>();
      List<string> common = ThemeColors["Common"];
      var sameOthers = new List<string>();
      sameOthers.AddRange(common);
      sameOthers.AddRange(colors.Where((string c) =>
      {
        if (ThemeColors[themeName].Any((string t) => t == c))
        {
          return true;
        }

        return false;
      }).ToList());
      List<string> tothemebycolors = sameOthers.Distinct().ToList();
      sameOthers.Distinct().ToList().ForEach(delegate (string color)
      {
        PaletteModel pmodel = new PaletteModel();
        pmodel.Name = color;
        pmodel.Path = "/Client.Controls;component/Themes/PallettedColors/" + themeName + "/" + color + ".xaml";
        // Each palette's XAML must exist under PallettedColors/<theme>/ and contain "ESMainColor",
        // or building the whole theme list fails.
        pmodel.CoreColor = (System.Windows.Application.LoadComponent(new Uri(pmodel.Path, UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary)["ESMainColor"].ToString();
        pmodels.Add(pmodel);
      });
      StyleToColor o = new StyleToColor();
      o.StyleName = themeName;
      o.ColorNames = pmodels;
      Themes.Add(o);
      return Themes;
    }

    /// <summary>
    /// Stores the theme name, then on the UI thread loads "&lt;theme&gt;Styles.xaml" and swaps it
    /// in at the end of the merged dictionaries. Index 0, which holds paletteManager, is kept. With
    /// [palette, oldStyles] the result is [palette, newStyles]. Loading runs before the removal, so
    /// a missing style file leaves the old one in place.
    /// </summary>
    public void ChangeTheme(string themeName)
    {
      CacheService.Current.ThemeName = themeName;
      System.Windows.Application.Current.Dispatcher.Invoke(delegate
      {
        Collection<System.Windows.ResourceDictionary> mergedDictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;
        System.Windows.ResourceDictionary normalStyle = (System.Windows.ResourceDictionary)System.Windows.Application.LoadComponent(new Uri("/Client.Controls;component/Themes/Styles/" + themeName + "Styles.xaml", UriKind.RelativeOrAbsolute));

        if (mergedDictionaries.Count > 1)
        {
          mergedDictionaries.RemoveAt(1);
        }

        mergedDictionaries.Add(normalStyle);
      });
    }

    /// <summary>
    /// Stores the theme and color, then switches the palette on the UI thread. A custom palette
    /// uses the "UserCustom" XAML of the theme, assigned as a live dictionary with Source cleared.
    /// A built-in palette is switched by setting Source to its XAML URI. In both cases the brushes
    /// read are kept as TmpBrushes.
    /// </summary>
    public void ChangePalletteByXaml(string themeName, string colorName, bool isCustom = false)
    {
      CacheService.Current.ThemeName = themeName;
      CacheService.Current.ColorName = colorName;
      string Cname = (isCustom ? "UserCustom" : colorName);
      System.Windows.Application.Current.Dispatcher.Invoke(delegate
      {
        dynamic container = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"];
        var brushes = GetCurrentXamlBrushes(themeName, Cname);
        System.Windows.ResourceDictionary dic = System.Windows.Application.LoadComponent(new Uri("/Client.Controls;component/Themes/PallettedColors/" + themeName + "/" + Cname + ".xaml", UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary;
        if (isCustom)
        {
          brushes.ForEach(delegate (BrushModel br)
          {
            dic[br.Name] = br.Value;
          });
          container.Pallette.ResourceDictionary = dic;
          container.Pallette.Source = null;
        }
        else
        {
          container.Pallette.Source = new Uri("/Client.Controls;component/Themes/PallettedColors/" + themeName + "/" + Cname + ".xaml", UriKind.RelativeOrAbsolute);
        }

        SaveTmpBrushes(brushes);
      });
    }

    /// <summary>
    /// Only records the choice in the cache; no resources are reloaded.
    /// </summary>
    public void ChangePalletteByLocalDB(string themeName, string colorName)
    {
      CacheService.Current.ThemeName = themeName;
      CacheService.Current.ColorName = colorName;
    }

    /// <summary>
    /// Turns the cached domains into menu items on a worker thread. A domain with null Domains
    /// becomes a leaf item. One with children becomes an item with one child per subdomain. One
    /// with an empty, non-null list is left out.
    /// </summary>
    public Task<List<MenuInfoVModel>> GetDomains()
    {
      return Task.Run(delegate
      {
        List<Domain> domains = CacheService.Current.AllDomains;
        List<MenuInfoVModel> models = new List<MenuInfoVModel>();
        domains.ForEach(delegate (Domain domain)
        {
          if (domain.Domains != null)
          {
            if (domain.Domains.Count != 0)
            {
              models.Add(new MenuInfoVModel
              {
                Name = domain.Content,
                ID = domain.Id,
                Items = new ObservableCollection<MenuInfoVModel>((from d in domain.Domains
                                                                  select new MenuInfoVModel
                                                                  {
                                                                    Name = d.Content,
                                                                    ID = d.Id
                                                                  }).ToList())
              });
            }
          }
          else
          {
            models.Add(new MenuInfoVModel
            {
              Name = domain.Content,
              ID = domain.Id
            });
          }
        });
        return models;
      });
    }

    /// <summary>
    /// The item's Id is fixed at 0 and used as its row key in "MemoryItems_&lt;lowercased
    /// user&gt;".
    /// </summary>
    public Task AddMemoryItemAsync(Guid memoryLibId, LanguageType srcLanguageType, LanguageType tgtLanguageType, string srcContent, string tgtContent)
    {
      return Task.Run(delegate
      {
        MemoryItem meittem = new MemoryItem
        {
          Id = 0L,
          SrcContent = srcContent,
          TgtContent = tgtContent,
          SrcLanguageType = srcLanguageType,
          TgtLanguageType = tgtLanguageType
        };
        STSHelper.AddRow("MemoryItems_" + CacheService.Current.User.UserName.ToLower(), new KeyValuePair<long, MemoryItem>(meittem.Id, meittem));
      });
    }

    /// <summary>
    /// The domain ID serves as both key and value in the user's MemoryLibs table.
    /// </summary>
    public Task CreateMemoryLibAsync(Guid domainId)
    {
      return Task.Run(delegate
      {
        STSHelper.AddRow("MemoryLibs_" + CacheService.Current.User.UserName.ToLower(), new KeyValuePair<Guid, Guid>(domainId, domainId));
      });
    }

    /// <summary>
    /// Removes rows from the user's FileLibs table by their Guid keys.
    /// </summary>
    public Task DeleteFileLibsAsync(List<Guid> fileLibIds)
    {
      return Task.Run(delegate
      {
        STSHelper.DeleteRows<Guid, Core.ClientService.Model.File>("FileLibs_" + CacheService.Current.User.UserName.ToLower(), fileLibIds.ToArray());
      });
    }

    public Task DeleteMemoryItemsAsync(List<Guid> memoryItemIds)
    {
      return Task.Run(delegate
      {
        STSHelper.DeleteRows<Guid, MemoryItemForAdd>("MemoryItems_" + CacheService.Current.User.UserName.ToLower(), memoryItemIds);
      });
    }

    public Task DeleteMemoryLibAsync(Guid memoryLibId)
    {
      return Task.Run(delegate
      {
        STSHelper.DeleteRow<Guid, Guid>("MemoryLibs_" + CacheService.Current.User.UserName.ToLower(), memoryLibId);
      });
    }

    /// <summary>
    /// Returns the "Domains" records whose key is the lowercased current user name.
    /// </summary>
    public Task<List<Domain>> GetDomainsAsync()
    {
      return Task.Run(() => STSHelper.FindAllRecords("Domains", (string y, Domain k) => y == CacheService.Current.User.UserName.ToLower()).ToList());
    }

    /// <summary>
    /// Returns the user's FileItems rows whose key equals fileLibId.
    /// </summary>
    public Task<List<FileItem>> GetFileItemsAsync(Guid fileLibId)
    {
      return Task.Run(() => STSHelper.FindAllRecords("FileItems_" + CacheService.Current.User.UserName.ToLower(), (Guid Y, FileItem K) => Y == fileLibId).ToList());
    }

    public Task<PageResult<Core.ClientService.Model.File>> GetFileLibsAsync(string searchText, FileType? fileType, int pageIndex, int pageSize, bool? isFileNameAsc, bool? isSrcLanguageAsc, bool? isCreateTimeAsc, bool? isMemoryCountAsc)
    {
      throw new Exception();
    }

    public Task<int> GetMemoryItemCountFromFileLibId(Guid fileLibId)
    {
      return Task.Run(() => STSHelper.GetCountShort<Guid, MemoryItemForAdd>("MemoryItems_" + CacheService.Current.User.UserName.ToLower(), null));
    }

    public Task<List<MemoryLib>> GetMemoryLibsAsync()
    {
      return Task.Run(() => STSHelper.FindRecords<Guid, MemoryLib>("MemoryLibs_" + CacheService.Current.User.UserName.ToLower(), null).ToList());
    }

    public Task<int?> GetRemainWordsAsync()
    {
      return Task.Run<int?>(() => 10086);
    }

    public Task<string> InitAsync()
    {
      return Task.Run(delegate
      {
        HeartbeatAsync();
        return "123";
      });
    }

    /// <summary>
    /// Matches name and password exactly against stored UserInfo records. When nothing matches, a
    /// name containing "sampleuser" in any case is added as a new user by a task that is started,
    /// not awaited. Any other name throws FaultException, which faults the returned task.
    /// </summary>
    public Task LoginAsync(string userName, string password)
    {
      return Task.Run(delegate
      {
        UserInfo result = STSHelper.FindRecord("UserInfo", (string Y, UserInfo K) => K.UserName == userName && K.Password == password);
        if (result == null)
        {
          if (userName.ToLower().Contains("sampleuser"))
          {
            AddUserAsync(new UserInfo
            {
              UserName = userName,
              Password = password
            });
          }
          else
          {
            throw new System.ServiceModel.FaultException("用户不存在！");
          }
        }
      });
    }

    public Task Loginout()
    {
      return Task.Run(delegate
      {

      });
    }

    public Task<string> Translate(string text, LanguageType srclanguageType, LanguageType tgtLanguageType)
    {
      return Task.Run(() => $"{text},{srclanguageType},{tgtLanguageType}");
    }

    /// <summary>
    /// Each update is keyed by its own Id in the user's FileItems table.
    /// </summary>
    public Task UpdateFileItems(List<UpdateFileItem> items)
    {
      return Task.Run(() => STSHelper.UpdateRows("FileItems_" + CacheService.Current.User.UserName.ToLower(), items.Select((UpdateFileItem T) => new KeyValuePair<long, UpdateFileItem>(T.Id, T)).ToList()));
    }

    public Task AddMemoryLibAsync(MemoryLib MemoryLib)
    {
      return Task.Run(delegate
      {
        STSHelper.AddRow("MemoryLibs_" + CacheService.Current.User.UserName.ToLower(), new KeyValuePair<long, MemoryLib>(MemoryLib.Id, MemoryLib));
      });
    }

    /// <summary>
    /// Keys the record by UserName as given, while UpdateUserInfo and most lookups use the
    /// lowercased name. A mixed-case name can therefore end up under two keys.
    /// </summary>
    public Task AddUserAsync(UserInfo UserInfo)
    {
      return Task.Run(delegate
      {
        STSHelper.SetRow("UserInfo", UserInfo.UserName, UserInfo);
      });
    }

    /// <summary>
    /// Default domains share the "Domains" table with per-user lists, under the key
    /// "DefaultDomains".
    /// </summary>
    public Task<bool> SetDefaultDomains(List<Domain> domains)
    {
      return Task.Run(() => STSHelper.SetRows("Domains", "DefaultDomains", domains.ToArray()));
    }

    public Task<bool> SetUserDomains(List<Domain> domains)
    {
      return Task.Run(() => STSHelper.SetRows("Domains", CacheService.Current.User.UserName.ToLower(), domains.ToArray()));
    }

    /// <summary>
    /// Blocks on GetUserDomains, then passes the add to CodeExtessions.FalseAction together with
    /// the test for an existing domain with the same Id, and writes the full list back under the
    /// lowercased user name.
    /// </summary>
    public Task<bool> SetUserDomainsSingle(Domain domain)
    {
      return Task.Run(delegate
      {
        List<Domain> currentDomains = GetUserDomains(CacheService.Current.User.UserName.ToLower()).Result;
        CodeExtessions.FalseAction(currentDomains.Any((Domain T) => T.Id == domain.Id), delegate
        {
          currentDomains.Add(domain);
        });
        return STSHelper.SetRows("Domains", CacheService.Current.User.UserName.ToLower(), currentDomains.ToArray());
      });
    }

    public Task<List<Domain>> GetDefaultDomains()
    {
      return Task.Run(() => STSHelper.FindRecords("Domains", (string y, Domain k) => y == "DefaultDomains").ToList());
    }

    public Task<List<Domain>> GetUserDomains(string userName)
    {
      return Task.Run(() => STSHelper.FindRecords("Domains", (string y, Domain k) => y == userName).ToList());
    }

    /// <summary>
    /// Reads the user's flags. If there are none, it saves the default flags for the user and reads
    /// again. The result is then filtered for the current domain type and cached. If that save
    /// fails, ret stays null and HandleSepicalFlags throws ArgumentNullException.
    /// </summary>
    public Task<List<FlagInfo>> GetUserFlags()
    {
      return Task.Run(delegate
      {
        List<FlagInfo> ret = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => CacheService.Current.User.UserName.ToLower() == Y);
        if (ret == null && SaveUserFlags(GetDefaultFlags().Result).Result)
        {
          ret = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => CacheService.Current.User.UserName.ToLower() == Y);
        }

        ret = HandleSepicalFlags(CacheService.Current.DomainType, ret);
        CacheService.Current.Flags = (from t in ret
                                      select FlagInfoMapper.MapEntityToVModel(t)).ToList();
        return ret;
      });
    }

    /// <summary>
    /// Compares the stored "AllFlags" count with the number of LanguageType names. On a mismatch it
    /// rebuilds the list and returns true: 30 stored against 31 names triggers a rebuild. A missing
    /// or empty list returns false and is not rebuilt here.
    /// </summary>
    public bool IsFlagsChanged()
    {
      List<FlagInfo> ret = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => ("AllFlags" == Y));
      if (ret == null || ret.Count == 0)
      {
        return false;
      }

      string[] flags = Enum.GetNames(typeof(LanguageType));
      if (ret.Count != flags.Count())
      {
        HandleSetAllFlags(ret, forceSave: true);
        return true;
      }

      return false;
    }

    /// <summary>
    /// For Ug and Bo domains the "langsetting" item is removed from the list passed in, which is
    /// changed in place. Other domains are returned untouched. Every item's Tag must be non-null
    /// for these lookups.
    /// </summary>
    private List<MenuInfo> HandleSepicalMenus(DomainType para, List<MenuInfo> allMenus)
    {
      List<MenuInfo> result = allMenus;
      switch (para)
      {
        case DomainType.Ug:
          if (allMenus.FirstOrDefault((MenuInfo t) => t.Tag.ToString() == "langsetting") != null)
          {
            allMenus.Remove(allMenus.FirstOrDefault((MenuInfo t) => t.Tag.ToString() == "langsetting"));
          }

          result = allMenus;
          break;
        case DomainType.Bo:
          if (allMenus.FirstOrDefault((MenuInfo t) => t.Tag.ToString() == "langsetting") != null)
          {
            allMenus.Remove(allMenus.FirstOrDefault((MenuInfo t) => t.Tag.ToString() == "langsetting"));
          }

          result = allMenus;
          break;
        default:
          result = allMenus;
          break;
      }

      return result;
    }

    /// <summary>
    /// Ug keeps only "zs" and "ug", Bo only "zs" and "bo", and other domains drop "ug", "mn", "bo"
    /// and "undefined". Each branch builds a new list, so allFlags is not changed. Finally null
    /// entries and "ii" (any case) are removed.
    /// </summary>
    public List<FlagInfo> HandleSepicalFlags(DomainType para, List<FlagInfo> allFlags)
    {
      List<FlagInfo> result = allFlags;
      switch (para)
      {
        case DomainType.Ug:
          result = (from t in allFlags
                    where t.LangCode == "zs" || (t.LangCode == "ug" && t.LangCode != "undefined")
                    select t).ToList();
          break;
        case DomainType.Bo:
          result = (from t in allFlags
                    where t.LangCode == "zs" || (t.LangCode == "bo" && t.LangCode != "undefined")
                    select t).ToList();
          break;
        default:
          result = (from t in allFlags
                    where t.LangCode != "ug" && t.LangCode != "mn" && t.LangCode != "bo" && t.LangCode != "undefined"
                    select t).ToList();
          break;
      }

      // In the China region copies of "ko" and "en" move to the front: [zs, en, ko] loses ko and
      // en, EN is inserted at 0 and then KO, giving [ko, en, zs].
      if (CountryBase.CountryRegion == CountryRegion.China)
      {
        var KO = result.FirstOrDefault((FlagInfo T) => T.LangCode == "ko").DeepCopy();
        var EN = result.FirstOrDefault((FlagInfo T) => T.LangCode == "en").DeepCopy();
        result.Remove(result.FirstOrDefault((FlagInfo T) => T.LangCode == "ko"));
        result.Remove(result.FirstOrDefault((FlagInfo T) => T.LangCode == "en"));
        result.Insert(0, EN);
        result.Insert(0, KO);
      }

      return result.Where((FlagInfo T) => T != null && T.LangCode.ToLower() != "ii").ToList();
    }

    /// <summary>
    /// Sets each flag's Name from the LangUnit property "StringFlags_&lt;CODE&gt;" of the current
    /// language, so "en" reads StringFlags_EN. A code with no such property throws inside the try
    /// and keeps its previous Name.
    /// </summary>
    public List<FlagInfo> FlagInfo4Lang(List<FlagInfo> flags)
    {
      flags.ForEach(delegate (FlagInfo flag)
      {
        try
        {
          flag.Name = typeof(LangUnit).GetProperties().FirstOrDefault((System.Reflection.PropertyInfo T) => T.Name == "StringFlags_" + flag.LangCode.ToUpper()).GetValue(LanguageManager.Lang)
            .ToString();
        }
        catch (Exception)
        {
        }
      });
      return flags;
    }

    /// <summary>
    /// Stores under the lowercased current user. Only a successful write replaces the cached flags.
    /// </summary>
    public Task<bool> SaveUserFlags(List<FlagInfo> flags)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("FlagInfos", CacheService.Current.User.UserName.ToLower(), flags);
        if (b)
        {
          CacheService.Current.Flags = (from T in flags
                                        select FlagInfoMapper.MapEntityToVModel(T)).ToList();
        }

        return b;
      });
    }

    /// <summary>
    /// Same as SaveUserFlags, but keyed by userName exactly as passed, without lowercasing.
    /// </summary>
    public Task<bool> SaveUserFlagsByName(List<FlagInfo> flags, string userName)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("FlagInfos", userName, flags);
        if (b)
        {
          CacheService.Current.Flags = (from T in flags
                                        select FlagInfoMapper.MapEntityToVModel(T)).ToList();
        }

        return b;
      });
    }

    /// <summary>
    /// Takes the first 12 of GetAllFlags, which are already filtered for the domain. The first
    /// becomes source, the second target, and all are selected. The result is stored as
    /// "DefaultFlags". Fewer than two flags make the index throw ArgumentOutOfRangeException. The
    /// flag objects from GetAllFlags are changed directly.
    /// </summary>
    public Task<bool> SetDefaultFlags()
    {
      return Task.Run(delegate
      {
        List<FlagInfo> rets = GetAllFlags().Result.Take(12).ToList();
        rets[0].IsSourceLang = true;
        rets[1].IsTargetLang = true;
        rets.ForEach(delegate (FlagInfo flag)
        {
          flag.IsSelected = true;
        });
        return STSHelper.SetRow("FlagInfos", "DefaultFlags", rets);
      });
    }

    /// <summary>
    /// Creates the defaults when missing. It then sets CacheService.Current.Flags to the defaults,
    /// which GetUserFlags replaces again with the user's own list.
    /// </summary>
    public Task<List<FlagInfo>> GetDefaultFlags()
    {
      return Task.Run(delegate
      {
        List<FlagInfo> ret = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => ("DefaultFlags" == Y));
        if (ret == null && SetDefaultFlags().Result)
        {
          ret = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => ("DefaultFlags" == Y));
        }

        CacheService.Current.Flags = (from T in ret
                                      select FlagInfoMapper.MapEntityToVModel(T)).ToList();
        return ret;
      });
    }

    /// <summary>
    /// Like SetAllFlags, but also fills each Name from LangUnit. There is no try, so a LanguageType
    /// name with no "StringFlags_" property throws NullReferenceException.
    /// </summary>
    public List<FlagInfo> SetAllFlags4Lang()
    {
      List<FlagInfo> flags = (from flag in Enum.GetNames(typeof(LanguageType))
                              select new FlagInfo
                              {
                                ImageUrlSmall = "/Client.Common;component/Images/Flags/" + flag + "_small.png",
                                ImageUrlChecked = "/Client.Common;component/Images/Flags/" + flag + "_selected.png",
                                ImageUrl = "/Client.Common;component/Images/Flags/" + flag + "_normal.png",
                                LangCode = flag,
                                Name = typeof(LangUnit).GetProperties().FirstOrDefault((System.Reflection.PropertyInfo T) => T.Name == "StringFlags_" + flag.ToUpper()).GetValue(LanguageManager.Lang).ToString()
                              }).ToList();
      bool b = STSHelper.SetRow("FlagInfos", "AllFlags", flags);
      return null;
    }

    /// <summary>
    /// One FlagInfo per LanguageType name, with the name itself as LangCode and image stem. Names
    /// are left empty, and FlagInfo4Lang can fill them.
    /// </summary>
    public Task<bool> SetAllFlags()
    {
      return Task.Run(delegate
      {
        List<FlagInfo> flags = (from flag in Enum.GetNames(typeof(LanguageType))
                                select new FlagInfo
                                {
                                  ImageUrlSmall = "/Client.Common;component/Images/Flags/" + flag + "_small.png",
                                  ImageUrlChecked = "/Client.Common;component/Images/Flags/" + flag + "_selected.png",
                                  ImageUrl = "/Client.Common;component/Images/Flags/" + flag + "_normal.png",
                                  LangCode = flag
                                }).ToList();
        bool b = STSHelper.SetRow("FlagInfos", "AllFlags", flags);
        return b;
      });
    }

    public Task<List<FlagInfo>> GetAllFlags()
    {
      return Task.Run(delegate
      {
        List<FlagInfo> rets = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => ("AllFlags" == Y));
        rets = HandleSetAllFlags(rets);
        return rets;
      });
    }

    /// <summary>
    /// Rebuilds the stored list when it is missing, empty or forced. The &amp;&amp; runs
    /// SetAllFlags only in those cases. The cache gets the full list, and the caller gets the list
    /// filtered for the domain. If the rebuild fails and rets is still null, the select throws
    /// ArgumentNullException.
    /// </summary>
    private List<FlagInfo> HandleSetAllFlags(List<FlagInfo> rets, bool forceSave = false)
    {
      if (((rets == null || rets.Count == 0) | forceSave) && SetAllFlags().Result)
      {
        rets = STSHelper.FindRecord("FlagInfos", (string Y, List<FlagInfo> K) => ("AllFlags" == Y));
      }

      CacheService.Current.AllFlags = (from T in rets
                                       select FlagInfoMapper.MapEntityToVModel(T)).ToList();
      rets = HandleSepicalFlags(CacheService.Current.DomainType, rets);
      return rets;
    }

    /// <summary>
    /// A new Guid per call is the key, so adding the same file twice creates two rows.
    /// </summary>
    public Task<bool> AddFileLibAsync(FileVModel fileLib)
    {
      return Task.Run(() => STSHelper.SetRow("FileLibs_" + CacheService.Current.User.UserName.ToLower(), Guid.NewGuid(), fileLib));
    }

    /// <summary>
    /// Returns the record under userName only when its IsRememberPw flag is set.
    /// </summary>
    public Task<UserInfo> GetRemenberedUserInfo(string userName)
    {
      return Task.Run(delegate
      {
        UserInfo user = STSHelper.FindRecord("UserInfo", (string y, UserInfo k) => (y == userName) && k.IsRememberPw).Clone();
        if (user != null)
        {
          return user;
        }

        return null;
      });
    }

    /// <summary>
    /// Returns the first UserConfigs record with IsRemembered set, whoever it belongs to.
    /// </summary>
    public Task<UserConfig> GetIsRemenbered()
    {
      return Task.Run(delegate
      {
        UserConfig config = STSHelper.FindRecord("UserConfigs", (string y, UserConfig k) => k.IsRemembered).Clone();
        if (config != null)
        {
          return config;
        }

        return null;
      });
    }

    public Task<bool> UpdateUserInfo(UserInfo info)
    {
      return Task.Run(() => STSHelper.SetRow("UserInfo", CacheService.Current.User.UserName.ToLower(), info));
    }

    /// <summary>
    /// Sets CurrentName on every stored palette to the chosen palette's name and saves them all. It
    /// then stores the chosen palette for the user with CurrentName equal to its own Name, the mark
    /// GetUserDomainPlatte uses to find the selected palette. SetAllPalettes is started, not
    /// awaited.
    /// </summary>
    public Task<bool> UpdateUserPalette(PaletteModel Palette)
    {
      return Task.Run(delegate
      {
        List<PaletteModel> ret = GetAllPalettes().Result;
        ret.ForEach(delegate (PaletteModel T)
        {
          T.CurrentName = Palette.Name;
        });
        SetAllPalettes(ret);
        Palette.CurrentName = Palette.Name;
        bool b = STSHelper.SetRow("UserPalettes", CacheService.Current.User.UserName.ToLower(), Palette);
        if (b)
        {
          CacheService.Current.Palette = Palette;
        }

        return b;
      });
    }

    /// <summary>
    /// Unlike UpdateUserPalette, the stored palette's own CurrentName is left as the caller set it.
    /// </summary>
    public Task<bool> UpdateAppointUserPalette(PaletteModel Palette, string userName)
    {
      return Task.Run(delegate
      {
        List<PaletteModel> ret = GetAllPalettes().Result;
        ret.ForEach(delegate (PaletteModel T)
        {
          T.CurrentName = Palette.Name;
        });
        SetAllPalettes(ret);
        bool b = STSHelper.SetRow("UserPalettes", userName, Palette);
        if (b)
        {
          CacheService.Current.Palette = Palette;
        }

        return b;
      });
    }

    /// <summary>
    /// Writes the same "ExtendInfos" row as UpdateAppointUserDomainThemes. Each must be given the
    /// whole ExtendInfo, or the other's data in that row is lost.
    /// </summary>
    public Task<bool> UpdateAppointUserDomainVersions(string userName, ExtendInfo ExtendInfo)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("ExtendInfos", userName, ExtendInfo);
        return b;
      });
    }

    public Task<bool> UpdateAppointUserDomainThemes(string userName, ExtendInfo ExtendInfo)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("ExtendInfos", userName, ExtendInfo);
        return b;
      });
    }

    public Task<ExtendInfo> GetAppointUserExtendInfos(string userName)
    {
      return Task.Run(delegate
      {
        ExtendInfo ret = STSHelper.FindRecord("ExtendInfos", (string y, ExtendInfo k) => y == userName);
        return ret;
      });
    }

    /// <summary>
    /// With no ExtendInfo for the user, one is created with this domain's palettes, saved, and its
    /// first palette returned. With an entry for dtype, the palette whose CurrentName equals its
    /// Name is returned, or null if none. Otherwise a list for dtype is added and saved, and its
    /// first palette returned. A failed save yields an empty PaletteModel.
    /// </summary>
    public Task<PaletteModel> GetUserDomainPlatte(string userName, DomainType dtype)
    {
      return Task.Run(delegate
      {
        ExtendInfo ret = STSHelper.FindRecord("ExtendInfos", (string y, ExtendInfo k) => y == userName);
        if (ret == null)
        {
          ExtendInfo NEWext = new ExtendInfo();
          NEWext.DVersionToThemes = new Dictionary<string, List<PaletteModel>>();
          List<PaletteModel> thems = GetNewPaletteList(dtype, NEWext);
          if (UpdateAppointUserDomainThemes(userName, NEWext).Result)
          {
            return thems[0];
          }
        }
        else
        {
          var pc = ret.DVersionToThemes;
          if (pc.Keys.Any((string n) => n.Equals(dtype.ToString())))
          {
            var model = pc[dtype.ToString()].FirstOrDefault((PaletteModel T) => T.CurrentName == T.Name);
            return model;
          }

          var thems2 = GetNewPaletteList(dtype, ret);
          if (UpdateAppointUserDomainThemes(userName, ret).Result)
          {
            return thems2[0];
          }
        }

        return new PaletteModel();
      });
    }

    /// <summary>
    /// ThemeName goes to PaletteHelper.GetXamls by ref, and the value it holds afterwards becomes
    /// every palette's CurrentName. Each palette's CoreColor is read from the "ButtonBack" resource
    /// of its XAML. Dictionary.Add throws if dtype already has a list, and both callers only call
    /// this when it does not.
    /// </summary>
    private static List<PaletteModel> GetNewPaletteList(DomainType dtype, ExtendInfo newExtendInfo)
    {
      List<PaletteModel> domthem = new List<PaletteModel>();
      string ThemeName = "Normal";
      var xamls = Client.Basic.Basic.PaletteHelper.GetXamls(ref ThemeName);
      foreach (string xamlName in xamls)
      {
        PaletteModel Pm = new PaletteModel();
        Pm.Name = xamlName;
        Pm.CurrentName = ThemeName;
        Pm.Path = "/Client.Controls;component/Themes/PalettedColors/" + xamlName + ".xaml";
        Pm.CoreColor = (System.Windows.Application.LoadComponent(new Uri(Pm.Path, UriKind.RelativeOrAbsolute)) as System.Windows.ResourceDictionary)["ButtonBack"].ToString();
        domthem.Add(Pm);
      }

      newExtendInfo.DVersionToThemes.Add(dtype.ToString(), domthem);
      return domthem;
    }

    /// <summary>
    /// Returns the domain Id stored for dtype in the user's ExtendInfo. When none is stored, it
    /// picks one from the first cached domain, stores it and returns it: the first child's Id if
    /// the domain has children, else its own Id, and 0 when no domains are cached or the save
    /// fails.
    /// </summary>
    public Task<int> GetUserDomainVersion(string userName, DomainType dtype)
    {
      return Task.Run(delegate
      {
        ExtendInfo ret = STSHelper.FindRecord("ExtendInfos", (string y, ExtendInfo k) => y == userName);
        if (ret == null)
        {
          var NEWext = new ExtendInfo();
          // This branch refreshes CacheService.Current.AllDomains from the server first. It stores
          // the value under the current domain type and returns the first stored value.
          var ds = GetAllDomains().Result;
          NEWext.DVersionToGuids = new Dictionary<string, int>();
          int value = 0;
          if (CacheService.Current.AllDomains.FirstOrDefault() != null)
          {
            Domain d = CacheService.Current.AllDomains.FirstOrDefault();
            if (d.Domains == null)
            {
              value = d.Id;
            }
            else if (d.Domains.Count == 0)
            {
              value = d.Id;
            }
            else
            {
              value = d.Domains[0].Id;
            }
          }

          NEWext.DVersionToGuids.Add(CacheService.Current.DomainType.ToString(), value);
          bool Success = UpdateAppointUserDomainVersions(userName, NEWext).Result;
          if (Success)
          {
            ret = STSHelper.FindRecord("ExtendInfos", (string y, ExtendInfo k) => y == userName);
            return ret.DVersionToGuids.Values.ToList()[0];
          }
          return 0;
        }
        if (ret.DVersionToGuids.Keys.ToList().Any((string T) => T.Equals(dtype.ToString())))
        {
          return ret.DVersionToGuids[dtype.ToString()];
        }
        // This branch uses the cached domains without refreshing them. A first domain with an
        // empty, non-null child list leaves the value at 0.
        int guid = 0;
        if (CacheService.Current.AllDomains.FirstOrDefault() != null)
        {
          Domain db = CacheService.Current.AllDomains.FirstOrDefault();
          if (db.Domains != null)
          {
            if (db.Domains.Count != 0)
            {
              guid = db.Domains[0].Id;
            }
          }
          else
          {
            guid = db.Id;
          }
        }

        ret.DVersionToGuids.Add(dtype.ToString(), guid);
        bool Successs = UpdateAppointUserDomainVersions(userName, ret).Result;
        if (Successs)
        {
          ret = STSHelper.FindRecord("ExtendInfos", (string y, ExtendInfo k) => y == userName);
          return ret.DVersionToGuids[dtype.ToString()];
        }
        return 0;
      });
    }

    /// <summary>
    /// Only a successful write replaces the cached palette list.
    /// </summary>
    public Task<bool> SetAllPalettes(List<PaletteModel> Palettes)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("Palettes", "AllPalettes", Palettes);
        if (b)
        {
          CacheService.Current.AllPalettes = Palettes;
        }

        return b;
      });
    }

    /// <summary>
    /// Creates the session cache when it is null, then stores the result in it, even when the
    /// result is null.
    /// </summary>
    public Task<List<PaletteModel>> GetAllPalettes()
    {
      return Task.Run(delegate
      {
        List<PaletteModel> ret = STSHelper.FindRecord("Palettes", (string y, List<PaletteModel> k) => ("AllPalettes" == y));
        if (CacheService.Current == null)
        {
          CacheService.Current = new CurrentInfo();
        }

        CacheService.Current.AllPalettes = ret;
        return ret;
      });
    }

    /// <summary>
    /// Returns the current domain's palette list from the user's ExtendInfo. It generates and saves
    /// a list only when the user has no themes stored at all. It returns null with no ExtendInfo,
    /// with themes only for other domains, or when the save fails.
    /// </summary>
    public Task<List<PaletteModel>> GetAllPalettesByDomainType(string userName)
    {
      return Task.Run(delegate
      {
        ExtendInfo ret = GetAppointUserExtendInfos(userName).Result;
        if (ret != null)
        {
          if (ret.DVersionToThemes.Keys.Any((string T) => T == CacheService.Current.DomainType.ToString()))
          {
            return ret.DVersionToThemes[CacheService.Current.DomainType.ToString()];
          }

          if (ret.DVersionToThemes.Count == 0)
          {
            List<PaletteModel> lpm = GetNewPaletteList(CacheService.Current.DomainType, ret);
            bool Success = UpdateAppointUserDomainThemes(userName, ret).Result;
            if (Success)
            {
              return lpm;
            }
          }
        }

        return null;
      });
    }

    /// <summary>
    /// Needs AllPalettes to be loaded and non-empty; otherwise the access throws.
    /// </summary>
    public Task<PaletteModel> GetDefaultPalette()
    {
      return Task.Run(() => CacheService.Current.AllPalettes[0]);
    }

    public Task<PaletteModel> GetUserPalette()
    {
      return Task.Run(delegate
      {
        // Prefixing "" turns a null key into "" before the comparison.
        PaletteModel ret = STSHelper.FindRecord("UserPalettes", (string y, PaletteModel k) => ("" + y == CacheService.Current.User.UserName.ToLower()));
        return ret;
      });
    }

    /// <summary>
    /// The cached palette is replaced even when no record is found and ret is null.
    /// </summary>
    public Task<PaletteModel> GetAppointUserPalette(string Name)
    {
      return Task.Run(delegate
      {
        PaletteModel ret = STSHelper.FindRecord("UserPalettes", (string y, PaletteModel k) => ("" + y == Name));
        CacheService.Current.Palette = ret;
        return ret;
      });
    }

    public Task<PaletteModel> GetAppointUserPaletteByDomainType(string Name)
    {
      return Task.Run(delegate
      {
        PaletteModel ret = GetUserDomainPlatte(Name, CacheService.Current.DomainType).Result;
        CacheService.Current.Palette = ret;
        return ret;
      });
    }

    /// <summary>
    /// Guid.Empty means the current user has no stored UserConfig.
    /// </summary>
    public Task<Guid> GetDefaultUserDomainID()
    {
      return Task.Run(delegate
      {
        UserConfig ret = STSHelper.FindRecord("UserConfigs", (string y, UserConfig k) => ("" + y == CacheService.Current.User.UserName.ToLower()));
        if (ret != null)
        {
          return ret.DomainID;
        }
        return Guid.Empty;
      });
    }

    public Task<UserInfo> GetUserInfo()
    {
      return Task.Run(delegate
      {
        return STSHelper.FindRecord("UserInfo", (string y, UserInfo k) => ("" + y == CacheService.Current.User.UserName.ToLower()));
      });
    }

    public Task<List<UserInfo>> GetAllUserInfo()
    {
      return Task.Run(delegate
      {
        // The condition holds for every key, so every UserInfo record is returned.
        return STSHelper.FindAllRecords("UserInfo", (string y, UserInfo k) => ("" + y == "" || "" + y != "")).ToList();
      });
    }

    public Task<bool> UpdateUserConfig(UserConfig config)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("UserConfigs", CacheService.Current.User.UserName.ToLower(), config);
        return b;
      });
    }

    /// <summary>
    /// Uses the cached flags, mapped back to entities, or loads them with GetUserFlags when the
    /// cache is null. The top item is the source flag, or the target flag when istraget is true.
    /// Its children are all flags, and the one whose code equals the top item's code is checked.
    /// With no flag marked, selectFlag is null and this throws NullReferenceException.
    /// </summary>
    public List<MenuInfo> GetFlagMenuInfo(bool istraget = false)
    {
      List<MenuInfo> flagMenus = new List<MenuInfo>();
      List<FlagInfo> userflags = CacheService.Current.Flags?.Select((FlagInfoVModel t) => FlagInfoMapper.MapVmodelToEntity(t)).ToList();
      if (CacheService.Current.Flags == null)
      {
        userflags = GetUserFlags().Result;
      }

      FlagInfo selectFlag = userflags.FirstOrDefault((FlagInfo T) => T.IsSourceLang);
      if (istraget)
      {
        selectFlag = userflags.FirstOrDefault((FlagInfo T) => T.IsTargetLang);
      }

      MenuInfo menuitemtop = new MenuInfo
      {
        Header = selectFlag.LangCode,
        ImgUrl = selectFlag.ImageUrl,
        Name = selectFlag.Name,
        IsChecked = false,
        IsTop = true
      };
      flagMenus.Add(menuitemtop);
      menuitemtop.Items = (from T in userflags
                           select new MenuInfo
                           {
                             Header = T.LangCode,
                             ImgUrl = T.ImageUrl,
                             Name = T.Name,
                             IsTop = false,
                             IsChecked = (T.LangCode == menuitemtop.Header)
                           }).ToList();
      return flagMenus;
    }

    public Task<UserConfig> GetUserConfig()
    {
      return Task.Run(delegate
      {
        UserConfig ret = STSHelper.FindRecord("UserConfigs", (string y, UserConfig k) => ("" + y == CacheService.Current.User.UserName.ToLower()));
        return ret;
      });
    }

    public Task<bool> SetCommonUserConfig(UserConfig config)
    {
      return Task.Run(delegate
      {
        bool b = STSHelper.SetRow("UserConfigs", "CommonUser", config);
        return b;
      });
    }

    /// <summary>
    /// Keyed by the lowercased user name, the same way GetDomainUserInfo reads it.
    /// </summary>
    public Task<bool> SetDomainUserInfo(string userName, VersionModel info)
    {
      return Task.Run(() => STSHelper.SetRow("VersionInfo", userName.ToLower(), info));
    }

    public Task<VersionModel> GetDomainUserInfo(string userName)
    {
      return Task.Run(delegate
      {
        VersionModel ret = STSHelper.FindRecord("VersionInfo", (string y, VersionModel k) => ("" + y == userName.ToLower()));
        return ret;
      });
    }

    public Task<UserConfig> GetCommonUserConfig()
    {
      return Task.Run(delegate
      {
        UserConfig ret = STSHelper.FindRecord("UserConfigs", (string y, UserConfig k) => ("" + y == "CommonUser"));
        return ret;
      });
    }

    /// <summary>
    /// Reads the stored count and writes count + 1, so a stored 4 becomes 5. With clear it writes
    /// 0, though the read still happens first.
    /// </summary>
    public Task<bool> SetTELBEZOCount(bool clear = false)
    {
      return Task.Run(async delegate
      {
        int i = await GetTELBEZOCount() + 1;
        if (clear)
        {
          i = 0;
        }

        bool b = STSHelper.SetRow("TELBEZOCount", "TELBEZOCount", i);
        return b;
      });
    }

    public Task<int> GetTELBEZOCount()
    {
      return Task.Run(delegate
      {
        int ret = STSHelper.FindRecord("TELBEZOCount", (string y, int k) => ("" + y == "TELBEZOCount"));
        return ret;
      });
    }

    /// <summary>
    /// Builds the menus on the UI thread through the dispatcher while the worker thread waits.
    /// GetMainMenuCom must run before SetSetMenuCom, because it sets CacheService.Current.Menus,
    /// which SetSetMenuCom appends to.
    /// </summary>
    public Task<List<MenuInfo>> GetContextMenuItems()
    {
      return Task.Run(delegate
      {
        List<MenuInfo> rets = new List<MenuInfo>();
        System.Windows.Application.Current.Dispatcher.Invoke(delegate
        {
          rets = GetMainMenuCom();
          SetSetMenuCom(rets);
          return rets;
        });
        return rets;
      });
    }

    /// <summary>
    /// Blocks on the server call and caches rets.Clone() while returning rets itself.
    /// </summary>
    public Task<List<Domain>> GetAllDomains()
    {
      return Task.Run(delegate
      {
        List<Domain> rets = ClientManager.Proxy.GetDomainsAsync().Result;
        CacheService.Current.AllDomains = rets.Clone();
        return rets;
      });
    }

    /// <summary>
    /// Builds the top-level menu in the order listed below, removes the entries the domain type
    /// hides (HandleSepicalMenus), and caches the result as view models.
    /// </summary>
    private List<MenuInfo> GetMainMenuCom()
    {
      MenuInfo menuaccount = new MenuInfo
      {
        Tag = "account",
        Header = LanguageManager.Lang.StringMenu_Account
      };
      MenuInfo menulang = new MenuInfo
      {
        Tag = "uilang",
        Header = LanguageManager.Lang.StringMenu_Language
      };
      MenuInfo menusetlang = new MenuInfo
      {
        Tag = "langsetting",
        Header = LanguageManager.Lang.StringMenu_SetLang,
        ImgUrl = "/Client.Common;component/Images/Menu/langsetting.png"
      };
      MenuInfo menumemory = new MenuInfo
      {
        Tag = "mymemory",
        Header = LanguageManager.Lang.StringMenu_MyMemory,
        ImgUrl = "/Client.Common;component/Images/Menu/mymemory.png"
      };
      MenuInfo menuhistory = new MenuInfo
      {
        Tag = "historyfile",
        Header = LanguageManager.Lang.StringMenu_HistoryFile,
        ImgUrl = "/Client.Common;component/Images/Menu/historyfile.png"
      };
      MenuInfo menusys = new MenuInfo
      {
        Tag = "sys",
        Header = LanguageManager.Lang.StringMenu_System,
        ImgUrl = "/Client.Common;component/Images/Menu/icon_sys.png"
      };
      MenuInfo menuhide = new MenuInfo
      {
        Tag = "hide",
        Header = LanguageManager.Lang.StringMenu_HideFloatMenu,
        ImgUrl = "/Client.Common;component/Images/Menu/icon_yc.png"
      };
      MenuInfo menuexit = new MenuInfo
      {
        Tag = "exit",
        Header = LanguageManager.Lang.StringMenu_Exit,
        ImgUrl = "/Client.Common;component/Images/Menu/exit.png"
      };
      MenuInfo menudoublelang = new MenuInfo
      {
        Tag = "doublelang",
        Header = LanguageManager.Lang.StringMenu_DoubleLang,
        ImgUrl = "/Client.Common;component/Images/Menu/doublelang.png"
      };
      MenuInfo menuopenpath = new MenuInfo
      {
        Tag = "openPath",
        Header = LanguageManager.Lang.StringMenu_OpenTranslatePath
      };
      MenuInfo menuthemecolor = new MenuInfo
      {
        Tag = "themeColor",
        Header = "Theme Color"
      };
      MenuInfo menuconstructiont = new MenuInfo
      {
        Tag = "translatemode",
        Header = LanguageManager.Lang.StringMenu_TranslateMode
      };
      MenuInfo chatright = new MenuInfo
      {
        Tag = "chat",
        Header = LanguageManager.Lang.StringMenu_Chat
      };
      List<MenuInfo> ret = new List<MenuInfo>
      {
                menusetlang, menumemory, menuhistory, menuopenpath, chatright, menudoublelang, menulang, menusys, menuhide, menuexit,
                menuaccount
            };
      ret = HandleSepicalMenus(CacheService.Current.DomainType, ret);
      CacheService.Current.Menus = (from t in ret
                                    select MenuInfoMapper.MapEntityToVModel(t)).ToList();
      return ret;
    }

    /// <summary>
    /// Wraps the caller's action in a RelayCommand so the menu item can run it.
    /// </summary>
    public MenuInfo GetCancelTranslateMenu(Action<object> actionCommand)
    {
      var ret = new MenuInfo
      {
        Tag = "canceltranslate",
        Header = LanguageManager.Lang.StringMenu_CancelTranslate,
        ActionCommand = new RelayCommand(actionCommand)
      };
      return ret;
    }

    /// <summary>
    /// Attaches submenus to the items tagged "uilang", "account", "sys" and "doublelang".
    /// GetMainMenuCom always creates these four, and HandleSepicalMenus removes only "langsetting",
    /// so the lookups always find them.
    /// </summary>
    private void SetSetMenuCom(List<MenuInfo> main)
    {
      MenuInfo menulogout = new MenuInfo
      {
        Tag = "logout",
        Header = LanguageManager.Lang.StringMenu_Logout
      };
      MenuInfo menuabout = new MenuInfo
      {
        Tag = "about",
        Header = LanguageManager.Lang.StringMenu_About
      };
      MenuInfo menuhelp = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_TranslateReport,
        ImgUrl = "/Client.Common;component/Images/Menu/translatereport.png",
        Tag = "translatereport"
      };
      MenuInfo modifypw = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_ModifyPassword,
        ImgUrl = "/Client.Common;component/Images/Menu/changepw.png",
        Tag = "changepw"
      };
      MenuInfo restart = new MenuInfo
      {
        Header = "Restart Client",
        Tag = "restart"
      };
      MenuInfo menuset = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_Settings,
        ImgUrl = "/Client.Common;component/Images/Menu/set.png",
        Tag = "set"
      };
      MenuInfo menuclosedl = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_CloseDoubleLang,
        Tag = "closedl"
      };
      MenuInfo menubeforedl = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_DoubleLangSourceBefore,
        Tag = "beforedl"
      };
      MenuInfo menuafterdl = new MenuInfo
      {
        Header = LanguageManager.Lang.StringMenu_DoubleLangTargetBefore,
        Tag = "afterdl"
      };
      MenuInfo menulang2 = new MenuInfo
      {
        Header = LanguageManager.Lang.StringFlags_ZS,
        Tag = "zh-CN"
      };
      // Outside China each language item's header also shows the language's own name in brackets.
      menulang2.Header += ((CountryBase.CountryRegion == CountryRegion.China) ? "" : "(简体中文)");
      MenuInfo menulang3 = new MenuInfo
      {
        Header = LanguageManager.Lang.StringFlags_KO,
        Tag = "ko-KR"
      };
      menulang3.Header += ((CountryBase.CountryRegion == CountryRegion.China) ? "" : "(한국어)");
      MenuInfo menulang4 = new MenuInfo
      {
        Header = LanguageManager.Lang.StringFlags_EN,
        Tag = "en-US"
      };
      menulang4.Header += ((CountryBase.CountryRegion == CountryRegion.China) ? "" : "(English)");
      // The English region lists the interface languages as Chinese, Korean, English. Any other
      // region lists Korean, English, Chinese.
      if (CountryBase.CountryRegion == CountryRegion.English)
      {
        main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "uilang").Items = new List<MenuInfo>
        {
                    menulang2,
                    menulang3,
                    menulang4
                };
      }
      else
      {
        main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "uilang").Items = new List<MenuInfo>
        {
                    menulang3,
                    menulang4,
                    menulang2
                };
      }

      MenuInfo menuexact = new MenuInfo
      {
        Tag = "exactmode",
        Header = LanguageManager.Lang.StringMenu_ExactMode
      };
      MenuInfo menunormal = new MenuInfo
      {
        Tag = "normalmode",
        Header = LanguageManager.Lang.StringMenu_NormalMode
      };
      main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "account").Items = new List<MenuInfo>
      {
                menulogout,
                menuabout
            };
      main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "sys").Items = new List<MenuInfo>
      {
                menuset,
                modifypw
            };
      main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "doublelang").Items = new List<MenuInfo>
      {
                menuclosedl,
                menubeforedl,
                menuafterdl
            };
      // Appends the "sys" submenu (settings, change password) to the cached menus, so they follow
      // the top-level items there.
      CacheService.Current.Menus.AddRange((from T in main.FirstOrDefault((MenuInfo T) => T.Tag.ToString() == "sys").Items
                                           select MenuInfoMapper.MapEntityToVModel(T)).ToList());
    }

    /// <summary>
    /// With selectedFile, Explorer opens the folder with the file selected through
    /// "/select,&lt;path&gt;". Otherwise the path or URL goes straight to Process.Start, as
    /// HandleChatAddress does with chat URLs.
    /// </summary>
    public static void OpenTransletedFile(string fileName, bool selectedFile = false)
    {
      if (selectedFile)
      {
        System.Diagnostics.Process.Start("explorer.exe", "/select," + fileName);
        return;
      }

      System.Diagnostics.Process.Start(fileName);
    }

    /// <summary>
    /// Builds the eight file-type filters, with "All" checked and a null FileType meaning no
    /// filter. The first item is tagged "Left" and the last "Right". The list is stored on a worker
    /// thread and returned.
    /// </summary>
    public Task<List<FileTypeVModel>> SetFileTypeModels()
    {
      List<FileTypeVModel> models = new List<FileTypeVModel>
            {
                new FileTypeVModel
                {
                    Name = LanguageManager.Lang.StringCode_All,
                    IsChecked = true,
                    FileType = null
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/word.png",
                    Name = "Word",
                    FileType = FileType.Docx
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/pdf.png",
                    Name = "Pdf",
                    FileType = FileType.Pdf
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/excel.png",
                    Name = "Excel",
                    FileType = FileType.Xlsx
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/ppt.png",
                    Name = "PPT",
                    FileType = FileType.Pptx
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/txt.png",
                    Name = "Txt",
                    FileType = FileType.Txt
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/odt.png",
                    Name = "ODT",
                    FileType = FileType.Odt
                },
                new FileTypeVModel
                {
                    ImgPath = "/Client.Common;component/Images/Common/image.png",
                    Name = "Image",
                    FileType = FileType.Image
                }
            };
      models.FirstOrDefault().Tag = "Left";
      models.LastOrDefault().Tag = "Right";
      return Task.Run(delegate
      {
        STSHelper.SetRow("FileTypeVModels", "FileTypeVModels", models);
        return models;
      });
    }

    /// <summary>
    /// Rebuilds and stores the list on every call, blocking until the write finishes. The work runs
    /// under Task.Run without capturing the caller's context, so waiting on Result here does not
    /// deadlock on the UI thread.
    /// </summary>
    public List<FileTypeVModel> GetFileTypeModels()
    {
      return SetFileTypeModels().Result;
    }

    /// <summary>
    /// When disconnected only Exit is offered. Otherwise the menu is Show, System (Settings and
    /// Modify password) and Exit. No commands are attached, so the caller acts on the Tag values.
    /// </summary>
    public List<MenuInfoVModel> GetLginedNotifyMenus(bool isdiconnected = false)
    {
      List<MenuInfoVModel> menu = new List<MenuInfoVModel>();
      MenuInfoVModel exit = new MenuInfoVModel
      {
        Tag = "exit1",
        Header = LanguageManager.Lang.StringMenu_Exit,
        ImgUrl = "/Client.Common;component/Images/Menu/exit.png"
      };
      MenuInfoVModel hide = new MenuInfoVModel
      {
        Tag = "show1",
        Header = LanguageManager.Lang.StringMenu_ShowFloatMenu,
        ImgUrl = "/Client.Common;component/Images/Menu/icon_xs.png"
      };
      MenuInfoVModel set = new MenuInfoVModel
      {
        Tag = "sys1",
        Header = LanguageManager.Lang.StringMenu_System,
        ImgUrl = "/Client.Common;component/Images/Menu/icon_sys.png"
      };
      MenuInfoVModel changepw = new MenuInfoVModel
      {
        Tag = "changepw1",
        Header = LanguageManager.Lang.StringMenu_ModifyPassword,
        ImgUrl = "/Client.Common;component/Images/Menu/changepw.png"
      };
      MenuInfoVModel modifyset = new MenuInfoVModel
      {
        Tag = "set1",
        Header = LanguageManager.Lang.StringMenu_Settings,
        ImgUrl = "/Client.Common;component/Images/Menu/set.png"
      };
      if (!isdiconnected)
      {
        set.Items = new ObservableCollection<MenuInfoVModel> { modifyset, changepw };
        menu.Add(hide);
        menu.Add(set);
      }

      menu.Add(exit);
      return menu;
    }

    /// <summary>
    /// Exit sends the "DisposeNotify" message. Show maximizes the main window only when it is
    /// minimized and otherwise does nothing. When disconnected only Exit is offered.
    /// </summary>
    public List<MenuInfoVModel> GetUnLoginNotifyMenus(bool disconnected = false)
    {
      List<MenuInfoVModel> menu = new List<MenuInfoVModel>();
      MenuInfoVModel exit = new MenuInfoVModel
      {
        Tag = "exit0",
        Header = LanguageManager.Lang.StringMenu_Exit,
        ImgUrl = "/Client.Common;component/Images/Menu/exit.png"
      };
      MenuInfoVModel hide = new MenuInfoVModel
      {
        Tag = "show0",
        Header = LanguageManager.Lang.StringMenu_ShowLogin,
        ImgUrl = "/Client.Common;component/Images/Menu/icon_xs.png"
      };
      exit.ActionCommand = new RelayCommand(delegate
      {
        MessageBase.Notify("DisposeNotify", "");
      });
      hide.ActionCommand = new RelayCommand(delegate
      {
        if (System.Windows.Application.Current.MainWindow.WindowState == System.Windows.WindowState.Minimized)
        {
          System.Windows.Application.Current.MainWindow.WindowState = System.Windows.WindowState.Maximized;
        }
      });
      if (!disconnected)
      {
        menu.Add(hide);
      }

      menu.Add(exit);
      return menu;
    }
  }
}
