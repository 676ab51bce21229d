/*
 * Finds plugin DLLs in a "Plugin" folder under the application base directory, creates the first
 * public, non-abstract type in each that implements IPlugin, and forwards share, group, contact
 * and plugin events to them. GetInstance creates one instance on first use, and its private
 * constructor fills pluginList through LoadPlugins, so discovery runs once. Each event method
 * walks pluginList in load order and calls the matching handler only when Enable is set and that
 * handler is not null. UnloadPlugins disposes and removes every entry, so later events reach no
 * plugin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.Plugin.Param;
using System.Reflection;
using System.IO;

namespace Ralvobex.ContentSharing.PluginHost
{
    /// <summary>
    /// 插件管理器
    /// </summary>
    public class PluginHost : IPluginHost,IEvtAll
    {
        #region 单例

        /// <summary>
        /// No separator is inserted between the base directory and this name in
        /// GetPluginFolderPath, so the result depends on the base directory's own trailing
        /// separator.
        /// </summary>
        const string PluginFolderName = "Plugin";

        static PluginHost instance = null;

        /// <summary>
        /// 获取本类的实例（单件实现）
        /// </summary>
        public static PluginHost GetInstance()
        {
            // The first call builds the host and loads plugins; every later call returns that same
            // object.
            if (instance == null)
            {
                instance = new PluginHost();
            }

            return instance;
        }

        #endregion

        /// <summary>
        /// Holds every plugin found, in the order the folder listing returned its files, including
        /// ones whose Initialize threw.
        /// </summary>
        List<RalvobexPlugin> pluginList = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        PluginHost()
        {
            pluginList = new List<RalvobexPlugin>();
            // Loading runs inside the constructor, so the first GetInstance call pays for scanning
            // the folder.
            LoadPlugins(GetPluginFolderPath());
        }

        string GetPluginFolderPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory + PluginFolderName;
        }

        public bool IsPluginFileExist(string fileName)
        {
            // fileName is taken relative to the plugin folder and joined with a backslash.
            string path = string.Format("{0}\\{1}", GetPluginFolderPath(), fileName);
            return File.Exists(path);
        }

        /// <summary>
        /// 根据文件名载入程序集，并尝试获得共享作业插件类型
        /// </summary>
        /// <param name="file"></param>
        /// <returns>如果找到，返回合适的类型，否则返回空</returns>
        private RalvobexPlugin IsRalvobexPlugin(string file)
        {
            Assembly ass;
            Type type;
            try
            {
                FileInfo fi = new FileInfo(file);
                // The extension is lowercased before comparing, so "Foo.DLL" passes; any other
                // file returns null without being loaded.
                if (fi.Extension.ToLower() != ".dll")
                {
                    return null;
                }
                ass = Assembly.LoadFrom(fi.FullName);
                // The scan stops at the first matching type, so an assembly contributes at most
                // one plugin.
                foreach (Type t in ass.GetTypes())
                {
                    if (t.IsPublic && !t.IsAbstract)
                    {
                        // The interface is matched by full name with case ignored, not by Type
                        // identity.
                        type = t.GetInterface("Ralvobex.ContentSharing.Plugin.IPlugin", true);
                        if (type != null)
                        {
                            // The type is looked up again by its name in the same assembly and
                            // created with its parameterless constructor.
                            return new RalvobexPlugin(fi,Activator.CreateInstance(ass.GetType(t.ToString())));
                        }
                        type = null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure in loading, reflecting or constructing makes this file count as "not
                // a plugin".
                return null;
            }
            finally
            {
                type = null;
                ass = null;
            }
        }

        /// <summary>
        /// 检索并初始化插件实例
        /// </summary>
        /// <param name="path"></param>
        protected void LoadPlugins(string path)
        {
            try
            {
                // A missing folder leaves pluginList empty rather than failing.
                if (!Directory.Exists(path))
                {
                    return;
                }
                foreach (string file in Directory.GetFiles(path))
                {
                    RalvobexPlugin plugin = IsRalvobexPlugin(file);
                    if (plugin != null)
                    {
                        try
                        {
                            // Host is set before Initialize so the plugin can call back into the
                            // host while it initializes.
                            plugin.Plugin.Host = this;
                            plugin.Plugin.Initialize();
                        }
                        catch (Exception ex)
                        {
                        }
                        // Added even when setting Host or Initialize threw, so such a plugin still
                        // receives events.
                        pluginList.Add(plugin);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 释放加载的插件
        /// </summary>
        public void UnloadPlugins()
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                try
                {
                    // A Dispose that throws is ignored so the remaining plugins are still
                    // disposed.
                    plugin.Plugin.Dispose();
                }
                catch (Exception)
                {
                }
            }
            // GetInstance keeps returning this now-empty host; nothing reloads the plugins.
            pluginList.Clear();
        }

        public RalvobexPlugin[] GetPluginList()
        {
            // The caller gets a copy of the list, but the entries are the same RalvobexPlugin
            // objects.
            return pluginList.ToArray();
        }

        #region EvtAll IEvtAll

        /// <summary>
        /// A handler that throws propagates to the caller and skips the plugins after it in the
        /// list.
        /// </summary>
        public void OnNewShare(ShareInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtShareNew != null)
                {
                    plugin.EvtShareNew.OnNewShare(info);
                }
            }
        }

        public void OnEditShare(ShareInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtShareEdit != null)
                {
                    plugin.EvtShareEdit.OnEditShare(info);
                }
            }
        }

        public void OnDelShare(ShareInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtShareDel != null)
                {
                    plugin.EvtShareDel.OnDelShare(info);
                }
            }
        }

        public void OnStatChange(ShareInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtStat != null)
                {
                    plugin.EvtStat.OnStatChange(info);
                }
            }
        }

        /// <summary>
        /// Joining and quitting both go through the same EvtGroup handler object.
        /// </summary>
        public void OnJoinGroup(GroupInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtGroup != null)
                {
                    plugin.EvtGroup.OnJoinGroup(info);
                }
            }
        }

        public void OnQuitGroup(GroupInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtGroup != null)
                {
                    plugin.EvtGroup.OnQuitGroup(info);
                }
            }
        }

        public void OnAddContact(ContactInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtContact != null)
                {
                    plugin.EvtContact.OnAddContact(info);
                }
            }
        }

        /// <summary>
        /// Install, change and remove events all use the EvtPlugin handler, so a plugin gets all
        /// three or none.
        /// </summary>
        public void OnInstallPlugin(PluginInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtPlugin != null)
                {
                    plugin.EvtPlugin.OnInstallPlugin(info);
                }
            }
        }

        /// <summary>
        /// Both the new and the old info are passed through unchanged.
        /// </summary>
        public void OnPluginChange(PluginInfo infoNew, PluginInfo infoOld)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtPlugin != null)
                {
                    plugin.EvtPlugin.OnPluginChange(infoNew, infoOld);
                }
            }
        }

        public void OnRemovePlugin(PluginInfo info)
        {
            foreach (RalvobexPlugin plugin in pluginList)
            {
                if (plugin.Enable && plugin.EvtPlugin != null)
                {
                    plugin.EvtPlugin.OnRemovePlugin(info);
                }
            }
        }

        #endregion

    }
}
