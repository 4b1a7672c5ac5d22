/*
 * Reads and writes application settings as JSON and XML files kept in an ArtOfTest folder under
 * the user's roaming application-data directory. Load reads the JSON file that GetSettingsFile
 * picks for the current application owner, falling back to an older shared file, and returns one
 * named node converted to T, or the whole root with two keys stripped. Save reads the whole root
 * as a dictionary through Load, sets one entry and rewrites the per-application file through
 * WriteSettings, so the other nodes read back are written again. Per-user values live in a
 * separate JSON file under a "__value" object, and the XML helpers keep each object in its own
 * named file. Errors while parsing, converting or writing are caught and reported through
 * TraceInfo, so callers see default(T) or a skipped write instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ArtOfTest.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telerik.TestStudio.BaseUI.UI.WelcomeView.Helpers;

namespace Telerik.TestStudio.BaseUI.Base {
    public class SettingsHelper {
        /// <summary>
        /// Subfolder of the roaming application-data folder that holds every settings file this
        /// class reads or writes.
        /// </summary>
        public const string ART_OF_TEST_FOLDER_NAME = "ArtOfTest";
        /// <summary>
        /// Older shared settings file; Load reads it only when the per-application file is absent,
        /// and nothing here writes it.
        /// </summary>
        public const string WEB_UI_TEST_STUDIO_SETTINGS_FILE = "WebUITestStudio.settings";
        /// <summary>
        /// Default per-application JSON file, used for every owner type other than mobile and API.
        /// </summary>
        public const string RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_FILE = "WebUITestStudio.json";
        public const string RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_APIFILE = "WebUITestStudioAPI.json";
        public const string RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_MOBILEFILE = "WebUITestStudioMobile.json";
        public const string NEWS_FEED_FOLDER = "NewsFeed";
        public const string NEWS_FEED_SETTINGS_FILE = "NewsFeedSettings.json";
        public const string NEWS_FEED_EDITOR_CACHE_FOLDER = "NewsFeedEditorCache";
        public const string NEWS_FEED_EDITOR_DIRTY_ITEMS_FOLDER = "NewsFeedEditorDirtyItems";
        public const string TFS_BIND_INFO_TAG = "TFSBindInfo";
        public const string RECENT_PROJECTS_TAG = "RecentProjects";
        public const string VISTA_DROP_NOTIFICATION = "VistaDropNotification";
        public const string LAST_NEW_PROJECT_LOCATION = "LastNewProjectLocation";
        public const string SELECTED_LAYOUT_TAG = "SelectedLayout";
        public const string SELECTED_LAYOUT_ID = "SelectedLayoutId";
        public const string GIT_CONNECT_INFO_TAG = "GitConnectInfo";
        public const string PER_PROJECT_GIT_CREDENTIALS = "PerProjectGitCredentials";
        /// <summary>
        /// Separate JSON file for per-user values, reached only through the per-user methods below,
        /// with values nested under OBSOLETE_VALUE_TAG.
        /// </summary>
        public const string PER_USER_SETTINGS = "PerUserSettings.json";
        /// <summary>
        /// Passing this name to Load returns the whole settings object instead of one node; Save
        /// uses it to read everything before rewriting.
        /// </summary>
        private const string ROOT_NODE_TAG = "RootNode";
        private const string SHOW_QUICK_START_ON_CREATE_NEW_TAG = "ShowQuickStartOnCreateNew";
        private const string LAST_CREATED_PROJECT_FOLDER_TAG = "LastCreatedProjectFolder";
        /// <summary>
        /// Wrapper key: some files nest their whole content, or a single setting's value, under
        /// this name, and Load unwraps it at both levels.
        /// </summary>
        private const string OBSOLETE_VALUE_TAG = "__value";
        public const string RECENTS_FILE_NAME = "MapSettings.xml";

        /// <summary>
        /// Chooses the JSON file for the current application owner: mobile and API hosts each get
        /// their own file, and every other value, including WelcomeView and TestStudio, shares the
        /// default. Load and WriteSettings both call it, so reads and writes stay on the same file
        /// for a given owner.
        /// </summary>
        private static string GetSettingsFile() {
            switch (ApplicationHelper.ApplicationOwnerType) {
                case UI.WelcomeView.ApplicationOwnerType.MobileStudio:
                    return RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_MOBILEFILE;
                case UI.WelcomeView.ApplicationOwnerType.ApiStudio:
                    return RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_APIFILE;
                default:
                    return RECENT_PROJECTS_AND_TFS_BINDING_SETTINGS_FILE;
            }
        }

        /// <summary>
        /// Builds the path each time from the current user's ApplicationData folder; the folder is
        /// created only when asked, so LoadXmlSettings can look for a file without creating an
        /// empty folder.
        /// </summary>
        public static string GetArtOfTestRoamingPath(bool shouldCreateFolder) {
            string roamingFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                ART_OF_TEST_FOLDER_NAME);

            if(!Directory.Exists(roamingFolder) && shouldCreateFolder) {
                Directory.CreateDirectory(roamingFolder);
            }

            return roamingFolder;
        }

        public static T Load<T>(string settingNode) {
            T result = default(T);

            string roamingFolder = GetArtOfTestRoamingPath(true);
            string obsoleteFile = Path.Combine(roamingFolder, WEB_UI_TEST_STUDIO_SETTINGS_FILE);
            string newSettingsFile = Path.Combine(roamingFolder, GetSettingsFile());
            // Prefers the per-application file; if it is absent the older shared file is tried,
            // and if that is absent too the method returns default(T).
            string settingFile = File.Exists(newSettingsFile) ? newSettingsFile : obsoleteFile;

            if (File.Exists(settingFile)) {
                using(StreamReader reader = File.OpenText(settingFile)) {
                    try {
                        JToken rootToken = JToken.ReadFrom(new JsonTextReader(reader));
                        
                        if (settingNode.Equals(ROOT_NODE_TAG))
                        {
                            // Unwraps a file whose entire content sits under "__value"; otherwise
                            // the top-level object is used as is.
                            rootToken = (rootToken[OBSOLETE_VALUE_TAG] != null ? rootToken[OBSOLETE_VALUE_TAG] : rootToken);
                            if (rootToken != null)
                            {   //Remove unnecessary keys
                                // These two keys are dropped from the returned object, and since
                                // Save writes back what it loaded, they disappear from the file on
                                // the next Save.
                                if (rootToken[SHOW_QUICK_START_ON_CREATE_NEW_TAG] != null)
                                    rootToken[SHOW_QUICK_START_ON_CREATE_NEW_TAG].Parent.Remove();

                                if (rootToken[LAST_CREATED_PROJECT_FOLDER_TAG] != null)
                                    rootToken[LAST_CREATED_PROJECT_FOLDER_TAG].Parent.Remove();
                                
                                result = rootToken.ToObject<T>();
                            }
                        }
                        else
                        {
                            // Looks the node up inside the "__value" wrapper when the file has
                            // one, else at the top level. Example:
                            // {"__value":{"RecentProjects":{"__value":[...]}}} reaches the inner
                            // object here, and it is unwrapped again below to the array.
                            JToken rootItem = (rootToken[OBSOLETE_VALUE_TAG] != null
                                ? rootToken[OBSOLETE_VALUE_TAG][settingNode]
                                : rootToken[settingNode]);
                            if (rootItem != null) {
                                // A setting may itself be wrapped in "__value"; when the item is
                                // not an object, asking it for a property name can throw, and the
                                // empty catch keeps the item unchanged so plain values still
                                // convert.
                                try {
                                    JToken rootObsItem = rootItem[OBSOLETE_VALUE_TAG];
                                    if (rootObsItem != null) {
                                        rootItem = rootObsItem;
                                    }
                                }
                                catch { }

                                result = rootItem.ToObject<T>();
                            }
                        }
                    } catch( Exception e ) {
                        TraceInfo.TestStudio.WriteException( e );
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Read-modify-write of the whole settings object: every node Load returns is written back
        /// along with the new one. Since Load may read the older shared file while WriteSettings
        /// always writes the per-application file, the first Save copies the older content into the
        /// new file. If the root cannot be read, a fresh dictionary is used and only this node is
        /// written.
        /// </summary>
        internal static void Save<T>(T objectToWrite, string settingNode) {
            Dictionary<string,object> rootNode = 
                Load<Dictionary<string,object>>(ROOT_NODE_TAG);
            if(null == rootNode) {
                rootNode = new Dictionary<string,object>();
            }

            // Replaces any earlier value stored under the same name.
            rootNode[settingNode] = objectToWrite;
            
            WriteSettings(rootNode);
        }


        /// <summary>
        /// Get a setting independent of the project.
        /// </summary>
        public static T ReadPerUserSetting<T>(string settingName) {
            // Expects the layout {"__value":{settingName:...}}; a missing file, wrapper or name
            // ends in an exception that is logged, and default(T) is returned.
            try {
                using (StreamReader reader = File.OpenText(Path.Combine(GetArtOfTestRoamingPath(true), PER_USER_SETTINGS))) {
                    return JToken.ReadFrom(new JsonTextReader(reader))[OBSOLETE_VALUE_TAG][settingName].ToObject<T>();
                }
            }
            catch (Exception e) {
                TraceInfo.TestStudio.WriteException(e);
            }

            return default(T);
        }

        /// <summary>
        /// Write the specified setting value to the PerUserSettings.json file.
        /// </summary>
        public static void WritePerUserSettingValue(string settingName, string value)
        {
            // Edits the existing file in place: if the file or its "__value" object is missing,
            // the read or lookup throws, the error is reported and nothing is written, so this
            // method never creates the file. The value is always stored as a JSON string.
            try {
                var perUserSettingsFile = Path.Combine(GetArtOfTestRoamingPath(true), PER_USER_SETTINGS);
                JObject json = JObject.Parse(File.ReadAllText(perUserSettingsFile));
                json[OBSOLETE_VALUE_TAG][settingName] = value;

                File.WriteAllText(perUserSettingsFile, json.ToString());
            }
            catch (Exception error) {
                TraceInfo.TestStudio.ReportException(error, "Unable to write app settings!");                
            }
        }

        /// <summary>
        /// File.CreateText replaces the whole per-application file with indented JSON of the given
        /// object, written at the top level without a "__value" wrapper; Load accepts both layouts.
        /// </summary>
        private static void WriteSettings(object settingNode) {
            try {
                using (StreamWriter settingsWriter = File.CreateText(
                    Path.Combine( GetArtOfTestRoamingPath(true) , GetSettingsFile()))) {
                    JsonTextWriter jWriter = 
                        new JsonTextWriter(settingsWriter);
                    jWriter.Formatting = Formatting.Indented;
                    JsonSerializer.Create().Serialize(jWriter,settingNode);
                }
            }
            catch (Exception error) {
                TraceInfo.TestStudio.ReportException(error, "Unable to write app settings!");                
            }
        }

        /// <summary>
        /// Loading persistent items from the roaming folder.
        /// </summary>
        public static T LoadXmlSettings<T>(string settingsFileName) {
            // Passes false so a missing roaming folder is not created just to find the file
            // absent.
            string recentItemPath = Path.Combine(GetArtOfTestRoamingPath(false), settingsFileName);
            T settings = default(T);
            if (!File.Exists(recentItemPath)) {
                return default(T);
            }

            TextReader reader = null;

            try {
                reader = new StreamReader(recentItemPath);

                // A deserialization failure is reported and settings stays default(T); the finally
                // block closes the reader on both paths.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                settings = (T)serializer.Deserialize(reader);
            }
            catch (Exception error) {
                TraceInfo.TestStudio.ReportException(error, "Unable to load recent items!");
            }
            finally {
                if (null != reader) reader.Close();
            }

            return settings;
        }

        /// <summary>
        /// Saving persistent items to the roaming folder.
        /// </summary>
        public static void SaveXmlSettings<T>(T itemToSave, string settingsFileName) {
            // Creates the roaming folder when needed; the StreamWriter opened with append false
            // replaces any existing content, and failures are reported rather than thrown.
            string recentItemPath = Path.Combine(GetArtOfTestRoamingPath(true), settingsFileName);
            TextWriter writer = null;
            try {
                writer = new StreamWriter(recentItemPath, false);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(writer, itemToSave);
            }
            catch (Exception error) {
                TraceInfo.TestStudio.ReportException(error, "Unable to save recent items!");
            }
            finally {
                if (null != writer) writer.Close();
            }
        }
    }
}
