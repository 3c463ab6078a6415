/*
 * Drives the startup update check for a Unity client. Start clears any leftover downloaded APK and
 * loads the packaged MD5 lists, then reports FinishAnalyzeLocalRes. The caller then invokes
 * OnFinishSplash, which either loads the game directly or reads the cached and remote versions to
 * pick a path. Resource updates diff the remote MD5 list against the cache and fetch the changed
 * bundles one at a time, checking each one. Once the queue is empty it writes the new version
 * files and reruns CheckUpdate, which then finds nothing to update, prunes stale bundles, restores
 * the encrypt file and enters the game.
 */
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameBase.LoaderExt;
using GameBase.FileExt;
using GameBase.StringExt;
using GameBase.CookieExt;
using DG.Tweening;
using GameBase;

namespace GameUpdate
{
	public class UpdateControl : MonoBehaviour
	{
		/// <summary>
		/// PlayerPrefs key that holds the last seen GameDefine.VersionHash.
		/// </summary>
		private const string versionHashKey = "_version_hash";

		private SimpleLoader _simpleLoader;

		private GameVersion _remoteVersion;
		private GameVersion _localVersion;
		private GameVersion _localCacheVersion;

		/// <summary>
		/// Remote MD5 list keyed by entry name; each value is the whole tab-split line: [0] name,
		/// [1] stored file name ending in _md5, [2] size in bytes.
		/// </summary>
		private Dictionary<string, string[]> _remoteMd5Dic = new Dictionary<string, string[]>();
		/// <summary>
		/// Download queue built by CompareMd5 and consumed from the front by OnDownLoadRes.
		/// </summary>
		private List<string[]> _needDownFileList;

		private bool _isNeedUpdateApk = false;
		private bool _isNeedUpdateRes = false;
		/// <summary>
		/// Set when StartUpdate runs, so stale bundles are pruned only on the rerun of CheckUpdate
		/// that follows a finished update in the same session.
		/// </summary>
		private bool _isDoneUpdate = false;
		/// <summary>
		/// Set when the encrypt entry was downloaded this session; RenameEncryptFile copies it to
		/// its fixed name only when this is set.
		/// </summary>
		private bool _isUpdateEncryptFile = false;

		/// <summary>
		/// Sum of field [2] over the queued files; the denominator for the progress ratio and the
		/// time estimate.
		/// </summary>
		private int _totalNeedDownBytes = 0;
		private int _downedBytes = 0;
		private string _downloadingFileName;
		private int _downloadingFileSize;
		private float _startDownloadTime;

		private string _programKey;
		private const string DEL_DOWNED_APK_KEY = "DEL_DOWNED_APK_KEY";
		private string _remoteVersionContent;
		private string _remoteMd5Content;
		private string _downedApkName;
		private string _leftTimeStr;
		private int _flagTime;

		/// <summary>
		/// These callbacks are invoked without null checks, starting in Start, so the UI must
		/// assign them before this component starts.
		/// </summary>
		public System.Action<string> SetTip;
		public System.Action<float> SetProgress;
		public System.Action<float, float> SetProgressByDiff;
		public System.Action<int> SetUpdateSize;
		public System.Action<UpdateWorkState> SetUpdateWorkState;
		public System.Action FinishAnalyzeLocalRes;

		void Start()
		{
			// Must run before anything else so an APK left from a previous install run is removed.
			DeleteTempApk();
			InitApplication();
			SetTip("正在初始化游戏");
			SetProgressByDiff(0.1f, 0f);
		}

		void DeleteTempApk()
		{
			// OnLoadApkComplete stores this path before opening the installer; an empty value
			// means nothing is pending.
			string path = CookieUtil.GetStringCookie(DEL_DOWNED_APK_KEY);
			if (!string.IsNullOrEmpty(path))
			{
				if (FileTools.IsExistFile(path))
				{
					FileTools.DeleteFile(path);
				}
				CookieUtil.DelCookie(DEL_DOWNED_APK_KEY);
			}
		}

		void InitApplication()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.LogError("无法检测到网络连接，请检查网络设置");
				// With no network the method returns and registers itself as the retry, so the
				// loader and the loads below start only once a connection exists.
				UpdateWorkPanel2.OpenWifiBox(InitApplication);
				return;
			}

			_simpleLoader = gameObject.AddComponent<SimpleLoader>();
			_localVersion = VersionManager.localVersion;
			OnLoadLocalMd5File();
		}

		void OnLoadLocalMd5File()
		{
			// Load takes a success callback, an error callback and a message; ErrorCall shows that
			// message on failure.
			_simpleLoader.Load(ResURL.localMD5FileUrl, delegate(WWW www)
			{
				SetProgressByDiff(0.1f, 0.1f);
				ParseMd5File(www.text, ResURL.localMd5Dic);
				// Also fills the init list from the main file, so it still holds data if the
				// dedicated init file below fails to load.
				ParseMd5InitFile(www.text, ResURL.initLocalMd5List);
				OnLoadLocalInitMd5File();

			}, ErrorCall, "无法加载资源列表，请重新启动游戏");
		}

		private void OnLoadLocalInitMd5File()
		{
			// The dedicated init list replaces the one built from the main MD5 file.
			_simpleLoader.Load(ResURL.localInitMD5FileUrl, delegate(WWW www) 
				{
					SetProgressByDiff(0.1f, 0.2f);
					ResURL.initLocalMd5List.Clear();
					ParseMd5InitFile(www.text, ResURL.initLocalMd5List);
					FinishAnalyzeLocalRes();
				}, OnLoadLocalInitMd5FileErrorCall,"无法加载初始化资源列表，请重新启动游戏");
		}

		/// <summary>
		/// A missing init list is not fatal: startup continues with the list taken from the main
		/// MD5 file.
		/// </summary>
		private void OnLoadLocalInitMd5FileErrorCall(WWW www, object param)
		{
			FinishAnalyzeLocalRes();
		}

		IEnumerator CacheFileStatus(Dictionary<string, string[]> files)
		{
			Dictionary<string, string[]>.Enumerator iter = files.GetEnumerator();
			while (iter.MoveNext())
			{
				string path = StringUtils.CombineString(ResURL.localBundleWwwUrl, iter.Current.Value[1]);
				WWW www = new WWW(path);
				Debug.Log(System.DateTime.Now + path);
                yield return www;
				if (string.IsNullOrEmpty(www.error))
				{
					string name = iter.Current.Value[0];
					int index = iter.Current.Value[0].LastIndexOf(".");
					if (index > 0)
					{
						name = iter.Current.Value[0].Remove(index);
					}
					ResURL.fileStatus[name] = true;
				}
				else
				{
					Debug.LogError(www.error);
					ResURL.fileStatus[iter.Current.Value[0]] = false;
				}
				www.Dispose();
			}
			Debug.Log(System.DateTime.Now + "CacheFileStatus success!");
			FinishAnalyzeLocalRes();
		}

		public void OnFinishSplash()
		{
            // When updates are switched off (0), no version or MD5 check is made and the game
            // assembly is loaded straight away.
            if (GameDefine.IsOpenUpdate == 0)
            {
                SetProgressByDiff(0.1f, 0.3f);
                StartByLoadDllFromAb();
            }
            else
            {
                SetProgressByDiff(0.1f, 0.3f);
                CheckUpdate();
            }
		}

		void StartByLoadDllFromDir()
		{
			string dllPath = Application.dataPath.Replace("/Assets", string.Empty) + "/Library/ScriptAssemblies/Assembly-CSharp.dll";
			byte[] fileData = FileTools.FileToBytes(dllPath);
			Assembly assembly = Assembly.Load(fileData);
			System.Type type = assembly.GetType("DriveWithLua");
			GameObject obj = new GameObject("DriveWithLua");
			obj.AddComponent(type);
		}

		/// <summary>
		/// DllLoader takes over from here once it is added to this object.
		/// </summary>
		void StartByLoadDllFromAb()
		{
			gameObject.AddComponent<DllLoader>();
		}

		bool CheckApkUpdated()
		{
			string lastHashCode = PlayerPrefs.GetString(versionHashKey, string.Empty);
			if (string.IsNullOrEmpty(GameDefine.VersionHash)) return false;
			return string.IsNullOrEmpty(lastHashCode) || lastHashCode != GameDefine.VersionHash;
		}

		void MarkApkUpdated()
		{
			PlayerPrefs.SetString(versionHashKey, GameDefine.VersionHash);
		}
		
		void CheckUpdate()
		{
			OnLoadLocalCacheVersion();
		}

		void OnLoadLocalCacheVersion()
		{
			// The cached version file exists only after a completed update; without it
			// _localCacheVersion stays null and the packaged version is used.
			string upgradeVersionPath = ResURL.upgradeVersionFileUrl;

			Debug.LogFormat("out version path====>{0}", upgradeVersionPath);
			if (FileTools.IsExistFile(upgradeVersionPath))
			{
				string outContent = FileTools.FileToString(upgradeVersionPath);
				_localCacheVersion = GameVersion.Create(outContent);
				Debug.Log("localCacheVersion:" + _localCacheVersion);
			}
			OnLoadRemoteVersion();
		}

		void OnLoadRemoteVersion()
		{
			string versionGetUrl = ResURL.remoteVersionFileUrl;
			// Appends the current Unix time in whole seconds, so each request has a new URL and a
			// cached copy of the version file is not returned.
			versionGetUrl = versionGetUrl + "?time=" + System.Convert.ToInt64(new System.TimeSpan(System.DateTime.UtcNow.Ticks - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks).TotalSeconds);
			_simpleLoader.Load(versionGetUrl, delegate(WWW www)
			{
				SetProgressByDiff(0.2f, 0.4f);
 				_remoteVersion = GameVersion.Create(www.text);
				VersionManager.remoteVersion = _remoteVersion;
                Debug.Log("remoteVersion:" + _remoteVersion);
				CheckVersion();
			}
			, ErrorCall, "无法获取最新版本，请检查网络设置");
		}

		void CheckVersion()
		{
            // Resources are compared against the newest installed content (cached upgrade if any,
            // else packaged), while the APK check always uses the packaged version.
            VersionManager.curVersion = _localCacheVersion != null ? _localCacheVersion : _localVersion;
			_isNeedUpdateApk = GameVersion.IsNeedUpdateApk(_localVersion, _remoteVersion);
			_isNeedUpdateRes = GameVersion.IsNeedUpdateRes(VersionManager.curVersion, _remoteVersion);

			Debug.Log("curVersion:" + VersionManager.curVersion);
			Debug.Log("isNeedUpdateApk:" + _isNeedUpdateApk);
			Debug.Log("isNeedUpdateRes:" + _isNeedUpdateRes);

			if (_isNeedUpdateApk)
            {
                Debug.LogError("注意：版本号检测到需要整包更新！然而sdk未做整包更新");
				StartUpdate();
			}
			else if (_isNeedUpdateRes)
			{
				StartUpdate();
			}
			else
			{
				// No update needed: the cached MD5 list is loaded first because both pruning and
				// the encrypt-file steps read ResURL.upgradeMd5Dic.
				OnLoadLocalCachMd5File();
				DeleteUnuseUpgradeAb();
				ProcessEncryptFile(delegate()
				{
					SetUpdateWorkState(UpdateWorkState.Enter);
				});
			}
		}

		void DeleteUnuseUpgradeAb()
		{
			// Keeps only files named by field [1] of the cached MD5 list; other bundle, manifest
			// and encrypt files under the upgrade folder are deleted.
			if (_isDoneUpdate && Directory.Exists(ResURL.upgradeBundleUrl))
			{
				List<string> list = new List<string>();
				Dictionary<string, string[]>.Enumerator iter = ResURL.upgradeMd5Dic.GetEnumerator();
				while (iter.MoveNext())
				{
					string key = iter.Current.Value[1];
					list.Add(key);
				}

				string[] files = Directory.GetFiles (ResURL.upgradeBundleUrl, "*.*", SearchOption.AllDirectories);
				foreach(string file in files)
				{
					string fileName = Path.GetFileName(file);
					bool isAbFile = file.EndsWith (ResURL.AB_EXTENSION);
					bool isManifestFile = fileName.Contains (ResURL.MANIFEST_FILE_NAME);
					bool isEncrptFile = fileName.Contains (ResURL.ENCRYPT_FILE_NAME + '_');

					if (isAbFile || isManifestFile || isEncrptFile)
					{
						// Turns the absolute path into the relative form used in the list, with
						// backslashes changed to slashes, so Windows paths match.
						string key = file.Replace (ResURL.upgradeBundleUrl, string.Empty).Replace("\\", "/");
						if (!list.Contains (key)) 
						{
							File.Delete (file);
						}
					}			
				}
			}
		}
		
		void StartUpdate()
		{
			_isDoneUpdate = true;
			if (_isNeedUpdateApk)
			{
				SetUpdateWorkState(UpdateWorkState.UpdateApkReady);
			}
			else if (_isNeedUpdateRes)
			{
				AnalyzeDownloadRes();
			}
		}

		void AnalyzeDownloadRes()
		{
			OnLoadLocalCachMd5File();
			OnLoadRemoteMd5File();
		}
		
		void OnLoadLocalCachMd5File()
		{
			// The cached list is read when a prior update left both its folder and MD5 file, or
			// when the cached version is flagged isForceUpdate.
			if (_localCacheVersion != null && ((FileTools.IsExistDirectory(ResURL.upgradeBundleUrl) && FileTools.IsExistFile(ResURL.upgradeMD5FileUrl)) || _localCacheVersion.isForceUpdate))
			{
				string content = FileTools.FileToString(ResURL.upgradeMD5FileUrl);
				ParseMd5File(content, ResURL.upgradeMd5Dic);
			}
		}
		
		void OnLoadRemoteMd5File()
		{
			_simpleLoader.Load(ResURL.remoteMD5FileUrl, delegate(WWW www)
			{
				SetProgressByDiff(0.1f, 0.6f);
				string content = www.text;
				_remoteMd5Content = content;
				ParseMd5File(content, _remoteMd5Dic);
				CompareMd5();
			}
			, ErrorCall, "无法下载资源列表，请检查网络设置");
		}

		void CompareMd5()
		{
			// Falls back to the packaged list when no cached list was loaded, so a first update
			// diffs against the shipped bundles.
			Dictionary<string, string[]> md5Dic = ResURL.upgradeMd5Dic.Count > 0 ? ResURL.upgradeMd5Dic : ResURL.localMd5Dic;
			_needDownFileList = new List<string[]>();
			_totalNeedDownBytes = 0;

			foreach (KeyValuePair<string, string[]> iter in _remoteMd5Dic)
			{
				string key = iter.Key;
				string[] value = iter.Value;

				bool needDown = false;
				if (!md5Dic.ContainsKey(key))
				{
					needDown = true;
				}
				else
				{
					string[] values;
					md5Dic.TryGetValue(key, out values);
					// Stored names embed the content hash, so comparing field [1] detects changes.
					// Example: remote "ui_3f2a.ab" against cached "ui_9c01.ab" with size 2048
					// queues the file and adds 2048 to the total.
					if (values == null || !value[1].Equals(values[1]))
					{
						needDown = true;
					}
				}

				if (needDown)
				{
					_needDownFileList.Add(value);
					_totalNeedDownBytes += int.Parse(value[2]);
				}
			}
			SetUpdateSize(_totalNeedDownBytes);
			// Nothing downloads yet; the UI reads the size and calls StartDownLoadRes to begin.
			SetUpdateWorkState(UpdateWorkState.UpdateResReady);
		}

		public void StartDownLoadRes()
		{
			// Start time for the speed estimate in GetLeftTime.
			_startDownloadTime = Time.realtimeSinceStartup;
			SetUpdateWorkState(UpdateWorkState.UpdatingRes);
			OnDownLoadRes();
		}
		
		void OnDownLoadRes()
		{
			// Empty queue means every file was saved; the version files are written last so an
			// interrupted update is retried on the next launch. The rerun of CheckUpdate then sees
			// matching versions and enters the game.
			if (_needDownFileList.Count == 0)
			{
				if (WriteLocalCachVersionFile())
				{
					CheckUpdate();
				}
				return;
			}

			if (_needDownFileList[0][0] == ResURL.ENCRYPT_FILE_NAME)
			{
				_isUpdateEncryptFile = true;
			}
			_downloadingFileName = _needDownFileList[0][1];
			_downloadingFileSize = int.Parse(_needDownFileList[0][2]);
			// The head is removed before the load, so the callback works from the _downloading
			// fields, not the list.
			_needDownFileList.RemoveAt(0);

			Debug.Log(ResURL.remoteBundleUrl + _downloadingFileName);
			_simpleLoader.Load(ResURL.remoteBundleUrl + _downloadingFileName, delegate(WWW www)
			{
				// A hash mismatch stops the chain in the Exception state; nothing is written and
				// no further files load.
				if (!IsSameMd5(_downloadingFileName, www.bytes))
				{
					ErrorCall(www, "无法下载资源，请检查网络设置");
					return;
				}
				_downedBytes += _downloadingFileSize;
				UpdateProgress(_downedBytes);
				// Recursion continues only when the save succeeded; a failed save has already set
				// the Exception state.
				if (ReplaceLocalCachRes(_downloadingFileName, www.bytes))
				{
					OnDownLoadRes();
				}
			}
			, ErrorCall, "无法下载资源，请检查网络设置", OnLoadResProgress);
		}

		/// <summary>Whether the data's MD5 is the one that its stored name (base_md5.ext) carries.</summary>
		static bool IsSameMd5(string fileName, byte[] data)
		{
			// Example: "ui/main_3f2a.ab" gives "main_3f2a", and the text after the last
			// underscore, "3f2a", is compared to the hex digest. With no underscore the whole name
			// is compared.
			string name = Path.GetFileNameWithoutExtension(fileName);
			string md5 = System.BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(data)).Replace("-", string.Empty);
			return name.Substring(name.LastIndexOf('_') + 1).Equals(md5, System.StringComparison.OrdinalIgnoreCase);
		}

		bool ReplaceLocalCachRes(string fileName, byte[] data)
		{
			// fileName comes from the remote list, so the joined path is checked to stay under the
			// upgrade folder before anything is written.
			string path = ResURL.upgradeBundleUrl + fileName;
			if (!IsInsideFolder(ResURL.upgradeBundleUrl, path))
			{
				Debug.LogError("资源路径无效:" + fileName);
				SetUpdateWorkState(UpdateWorkState.Exception);
				SetTip("本地资源异常，请尝试清理缓存");
				return false;
			}
			return OnSave(path, data);
		}

		private static bool IsInsideFolder(string baseDir, string path)
		{
			try
			{
				// The trailing separator stops prefix matches on sibling folders: root "/data/up/"
				// does not match "/data/upgrade2/x". Any path resolution error counts as outside.
				string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string full = Path.GetFullPath(path);
				return full.StartsWith(root, System.StringComparison.Ordinal);
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		
		bool WriteLocalCachVersionFile()
		{
			// The MD5 list is written before the version file, and the version file is written
			// only if the list succeeded.
			return CreateFile(ResURL.upgradeMD5FileUrl, _remoteMd5Content) && CreateFile(ResURL.upgradeVersionFileUrl, _remoteVersion.ToString(true));
		}

		void ProcessEncryptFile(System.Action callBack)
		{
			RenameEncryptFile();
			ReleaseEncryptFile(callBack);
		}
		
		void RenameEncryptFile()
		{
			// The encrypt entry is stored under a hashed name; it is copied to the fixed
			// ENCRYPT_FILE_NAME that the game reads, only when it was downloaded this session.
			if (_isUpdateEncryptFile && ResURL.upgradeMd5Dic.ContainsKey(ResURL.ENCRYPT_FILE_NAME))
			{
				string encryptFile = Path.Combine(ResURL.upgradeBundleUrl, ResURL.ENCRYPT_FILE_NAME);
				string srcFileName = ResURL.upgradeMd5Dic[ResURL.ENCRYPT_FILE_NAME][1];
				string srcFile = Path.Combine(ResURL.upgradeBundleUrl, srcFileName);

				if (IsInsideFolder(ResURL.upgradeBundleUrl, srcFile) && File.Exists(srcFile))
				{
					File.Copy(srcFile, encryptFile, true);
				}
			}
		}
		
		void ReleaseEncryptFile(System.Action callBack)
		{
			string encryptFile = Path.Combine(ResURL.upgradeBundleUrl, ResURL.ENCRYPT_FILE_NAME);
			// If the package has an encrypt file but the cache lacks the fixed-name copy, it is
			// copied from the packaged bundles into the cache before the callback runs. On a load
			// error the callback never runs.
			if (ResURL.localMd5Dic.ContainsKey(ResURL.ENCRYPT_FILE_NAME) && !File.Exists(encryptFile))
			{
				string url = ResURL.localBundleWwwUrl + ResURL.localMd5Dic[ResURL.ENCRYPT_FILE_NAME][1];
				_simpleLoader.Load(url, delegate(WWW www)
				{
					if (ReplaceLocalCachRes(ResURL.ENCRYPT_FILE_NAME, www.bytes))
					{
						callBack();
					}
				}
				, ErrorCall, "客户端版本过旧，请重新下载最新版客户端");
			}
			else
			{
				callBack();
			}
		}
		
		bool CreateFile(string path, string content)
		{
			return OnSave(path, Encoding.UTF8.GetBytes(content));
		}
		
		bool OnSave(string path, byte[] data)
		{
			try
			{
				// Returns true only after the whole buffer is written. FileMode.Create truncates
				// an existing file. On any failure the Exception state and a tip are set and false
				// is returned, which stops the caller's chain.
				if (FileTools.CreateDirectory(Path.GetDirectoryName(path)))
				{
					using (FileStream file = new FileStream(path, FileMode.Create))
					{
						file.Write(data, 0, data.Length);
						file.Flush();
					}
					return true;
				}
				Debug.LogError("创建文件夹失败:" + path);
				SetUpdateWorkState(UpdateWorkState.Exception);
				SetTip("本地资源异常，请尝试清理缓存");
			}
			catch (System.Exception e)
			{
				Debug.LogError(e);
				SetUpdateWorkState(UpdateWorkState.Exception);
				SetTip("手机空间不足，请清理多余文件释放空间以安装更新");
			}
			return false;
		}

		void ParseMd5InitFile(string content, List<string> list)
		{
			// Keeps field [1] of each line with at least three tab-separated fields; lines with
			// fewer fields, such as a trailing empty line, and repeated names are skipped.
			list.Clear();

			if(string.IsNullOrEmpty(content))
			{
				return;
			}

			string[] lines = content.Split('\n');
			for(int i = 0; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split('\t');
				if(fields != null && fields.Length >= 3)
				{
					if(list.IndexOf(fields[1]) != -1)
					{
						Debug.Log("MD5列表键值重复:" + fields[0]);
						continue;
					}
					list.Add(fields[1]);
				}
			}
		}

		void ParseMd5File(string content, Dictionary<string, string[]> dict)
		{
			dict.Clear();

			if (string.IsNullOrEmpty(content))
			{
				return;
			}
			
			string[] lines = content.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split('\t');
				if (fields != null && fields.Length >= 3)
				{
					// The first line for a key wins; later duplicates are logged and ignored.
					if (dict.ContainsKey(fields[0]))
					{
						Debug.Log("MD5列表键值重复:" + fields[0]);
						continue;
					}
					dict.Add(fields[0], fields);
				}
			}
		}
		
		void OnLoadResProgress(float progress)
		{
			// Adds the finished part of the current file to the completed bytes. Example: 1000
			// done, file size 400, progress 0.5 gives 1200.
			int nowDownedBytes = (int)(_downedBytes + _downloadingFileSize * progress);
			UpdateProgress(nowDownedBytes);
		}
		
		string GetLeftTime(int nowDownedBytes)
		{
			if (nowDownedBytes == 0)
			{
				return string.Empty;
			}
			
			// The estimate is recomputed at most once per whole second of real time; otherwise the
			// cached string is returned.
			if (string.IsNullOrEmpty(_leftTimeStr) || _flagTime < (int)Time.realtimeSinceStartup)
			{
				_flagTime = (int)Time.realtimeSinceStartup;
				
				float speed = (nowDownedBytes*1f) / (Time.realtimeSinceStartup - _startDownloadTime);
				// Example: 3000000 bytes in 10 s gives 300000 B/s; with 9000000 total, 6000000
				// remain, so 20 s and "00:20".
				int leftSeconds = Mathf.CeilToInt((_totalNeedDownBytes - nowDownedBytes) / speed);
				
				string mStr = (leftSeconds / 60).ToString("D2");
				string sStr = (leftSeconds % 60).ToString("D2");
				_leftTimeStr = string.Format("{0}:{1}", mStr, sStr);
			}
			return _leftTimeStr;
		}
		
		void UpdateProgress(int nowDownedBytes)
		{
			SetProgress((float)nowDownedBytes/_totalNeedDownBytes);
			// The return value is not used here; the call only refreshes the cached _leftTimeStr.
			GetLeftTime(nowDownedBytes);
			SetTip(string.Format("资源加载中({0}%)", (100f*nowDownedBytes/_totalNeedDownBytes).ToString("0.0")));
		}

		public void StartDownLoadApk()
		{
			SetUpdateWorkState(UpdateWorkState.UpdatingApk);
			OnDownloadApk();
		}

		void OnDownloadApk()
		{
			// GetRemoteApkPath also sets _programKey and _downedApkName, which the success
			// callback and OnLoadApkComplete read, so it must run before the load.
			string path = GetRemoteApkPath(_remoteVersion.ToString());
			Debug.Log(path);

			SetTip(string.Format("正在升级程序从{0}至{1}", _localVersion.ToString(), _remoteVersion.ToString()));
			_simpleLoader.Load(path, delegate(WWW www)
			{
				// The APK is saved into the upgrade folder under _downedApkName, and the installer
				// opens only if the save succeeded.
				if (ReplaceLocalCachRes(_downedApkName, www.bytes))
					OnLoadApkComplete();
			}
			, ErrorCall, "下载apk失败", OnLoadApkProgress);
		}
		
		string GetRemoteApkPath(string version)
		{
			_programKey = "program" + version;
			_downedApkName = GameConfig.GAME_NAME + ".apk";
			string path = ResURL.remoteResUrl + _downedApkName;
			CookieUtil.SetStringCookie(_programKey, path);
			return path;
		}

		void OnLoadApkComplete()
		{
			CookieUtil.DelCookie(_programKey);
			SetTip("正在运行升级程序...");
			SetProgress(1f);

			string apkLocalPath = ResURL.upgradeBundleUrl + _downedApkName;
			// Records the saved APK so DeleteTempApk removes it on the next start.
			CookieUtil.SetStringCookie(DEL_DOWNED_APK_KEY, apkLocalPath);
			Debug.Log("Open:" + apkLocalPath);
			Application.OpenURL(apkLocalPath);
		}
		
		void OnLoadApkProgress(float progress)
		{
			SetProgress(progress);
			SetTip(string.Format("更新apk:{0}%", (progress*100).ToString("0.0")));
		}

		public void StartGame()
		{
			SetUpdateWorkState(UpdateWorkState.Loading);
			SetTip("正在初始化游戏");
			SetProgressByDiff(0.3f, 0.7f);
			StartByLoadDllFromAb();
		}

		string ByteToMbStr(int byteCount)
		{
			return (byteCount/1024f/1024f).ToString("0.0");
		}
		
		void ErrorCall(WWW www, object param)
		{
			//注意param可为空
			string tip = param == null ? "加载文件失败" : param.ToString();
			SetUpdateWorkState(UpdateWorkState.Exception);
			SetTip(string.Format("<color=#ff0000>{0}</color>", tip));
		}
	}

	public class Md5Data
	{
		public string fileName;
		public string md5;
		public string url;
		public int size;
	}
}
