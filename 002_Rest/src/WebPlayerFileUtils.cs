/*
 * Keeps an in-memory file tree behind IFileUtils and mirrors written files to WebPlayerFilesystem.
 * The constructor lists the stored files asynchronously and loads them one by one into a static
 * tree shared by every instance, so calls made before loading ends may not see them. Paths split
 * on "/", so "/data/x" walks "", "data", "x" from the root. Writable streams copy a file's bytes
 * and store them back, and persist them, only on Dispose. Most public methods log exceptions and
 * return null or empty, but Open, FileExists, DirectoryExists and CreateDirectory let them
 * propagate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class WebPlayerFileUtils : ILoggable, IFileUtils
{
	/// <summary>
	/// Serves both as the value GetProjectRoot returns and as the character set SeparatePath splits
	/// on.
	/// </summary>
	private const string _projectRoot = "/";
	private const string PATH_SEPARATOR = "/";

	public WebPlayerFileUtils ()
	{
		WebPlayerFilesystem.GetFiles( fileList => {
			var iter = fileList.GetEnumerator();
			ReadFileCycle(iter);
		});
	}

	/// <summary>
	/// Each Read starts the next only from inside the previous callback, so files load strictly in
	/// sequence, and a failed read is logged and skipped.
	/// </summary>
	private void ReadFileCycle(IEnumerator<string> iter)
	{
		if(iter.MoveNext()) {
			var file = iter.Current;

			WebPlayerFilesystem.Read(file, (success, data, error) => {
				if(!success) {
					this.LogError(error);
				} else {
					// CreateFileWithData builds any missing directories and does not write back to
					// WebPlayerFilesystem.
					_root.CreateFileWithData(file,data);
				}
				ReadFileCycle(iter);
			});
		}
	}

	private static Directory _root = new Directory(true);

	#region IFileUtils implementation

	public void RemoveReadOnly (string targetFile)
	{
		try {
			this.LogInfo(string.Format("RemoveReadOnly: {0}", targetFile));

			var file = _root.GetFile(targetFile);
			if(file != null) {
				file.IsReadOnly = false;
			}
		}
		catch(Exception e) {
			this.LogError("RemoveReadOnly exception: " + e);
		}
	}

	/// <summary>
	/// When the parent directory is missing, the lookup yields null, and the resulting exception is
	/// logged before null is returned.
	/// </summary>
	public Stream CreateFile (string targetFile)
	{
		Stream fileStream = null;
		try {
			this.LogInfo(string.Format("CreateFile: {0}", targetFile));
			fileStream = _root.CreateFile(targetFile);
		}
		catch(Exception e) {
			this.LogError("CreateFile exception: " + e);
		}
		return fileStream;
	}
	
	/// <summary>
	/// Returns null for a missing file, and the stream is a non-writable view that is never
	/// persisted.
	/// </summary>
	public Stream OpenRead (string targetFile)
	{
		Stream openStream = null;
		try {
			this.LogInfo(string.Format("OpenRead: {0}", targetFile));
			openStream = _root.OpenRead(targetFile);
		}
		catch(Exception e) {
			this.LogError("OpenRead exception: " + e);
		}
		return openStream;
	}

	public Stream Open(string path, FileUtils.FileMode mode)
	{
		this.LogInfo(string.Format("FileUtils.Open: {0}", path));
		return _root.Open(path, mode);
	}
	
	/// <summary>
	/// A missing parent directory is logged, while a missing file in an existing directory is
	/// silently ignored.
	/// </summary>
	public void DeleteFile (string targetFile, bool force)
	{
		try {
			this.LogInfo(string.Format("DeleteFile: {0}", targetFile));
			_root.DeleteFile(targetFile);
		}
		catch(Exception e) {
			this.LogError("DeleteFile exception: " + e);
		}
	}
	
	/// <summary>
	/// Returns an empty array for a missing directory or on any error.
	/// </summary>
	public string[] GetFiles (string path)
	{
		this.LogInfo(string.Format("GetFiles: {0}", path));
		string[] files = new string[0];
		try {
			files = _root.GetFiles(path);
		}
		catch(Exception e) {
			this.LogError("GetFiles exception: " + e);
		}
		return files;
	}
	
	public bool FileExists (string path)
	{
		return _root.FileExists(path);
	}

	/// <summary>
	/// A missing file makes GetFile return null. Building the stream from it throws, which is
	/// logged as a warning, and null is returned. Contents are decoded as UTF-8.
	/// </summary>
	public string ReadFile(string targetFile)
	{
		string str = null;
		try {
			File file = _root.GetFile(targetFile);
			using(var ms = new ReadonlyMemoryFileStream(file))
			using(var reader = new StreamReader (ms, Encoding.UTF8)) {
				
				str = reader.ReadToEnd ();
			}
		}
		catch(Exception e) {
			this.LogWarning("Error reading file '" + targetFile + "': " + e);
		}
		return str;
	}
	
	/// <summary>
	/// A missing file throws on the null reference, which is caught and logged.
	/// </summary>
	public void SetLastWriteTimeUtc (string fullFilePath, DateTime dateTime)
	{
		try {
			var file = _root.GetFile(fullFilePath);
			file.LastWriteTime = dateTime;
		}
		catch(Exception e) {
			this.LogError("SetLastWriteTimeUtc exception: " + e);
		}
	}
	
	public void SetNoBackupFlag (string filePath)
	{
		//do nothing
	}
	
	/// <summary>
	/// Removes the directory entry, and everything under it, from the in-memory tree only.
	/// </summary>
	public void DeletePath (string targetPath, bool recursive)
	{
		try {
			this.LogInfo(string.Format("DeletePath: {0}", targetPath));
			_root.DeletePath(targetPath, recursive);
		}
		catch(Exception e) {
			this.LogError("DeletePath exception: " + e);
		}
	}
	
	public string[] GetDirectories (string path)
	{
		this.LogInfo(string.Format("GetDirectories: {0}", path));
		string[] directories = new string[0];
		try {
			directories = _root.GetDirectories(path);
		}
		catch(Exception e) {
			this.LogError("GetDirectories exception: " + e);
		}
		return directories;
	}
	
	public bool DirectoryExists (string path)
	{
		this.LogInfo(string.Format("DirectoryExists: {0}", path));
		return _root.DirectoryExists(path);
	}

	public void CreateDirectory(string path)
	{
		this.LogInfo(string.Format("CreateDirectory: {0}", path));
		_root.CreateDirectory(path);
	}

	public string GetProjectRoot ()
	{
		this.LogInfo("GetProjectRoot");
		return _projectRoot;
	}

	/// <summary>
	/// These fixed paths match the three directories the root constructor creates under the ""
	/// entry.
	/// </summary>
	public string dataPath {
		get {
			return "/data";
		}
	}

	public string temporaryCachePath {
		get {
			return "/temp";
		}
	}

	public string persistentDataPath {
		get {
			return "/persistentData";
		}
	}

	public string pathSeparator {
		get {
			return PATH_SEPARATOR;
		}
	}
	#endregion

	#region private classes
	private class Directory
	{
		private Dictionary<string,Directory> _childs = new Dictionary<string, Directory>();
		private Dictionary<string,File> _files = new Dictionary<string, File>();

		/// <summary>
		/// A leading "/" splits to an empty first segment, so the root keeps the project directory
		/// under the key "" with its three fixed children.
		/// </summary>
		public Directory(bool isRoot)
		{
			if(isRoot) {
				Directory projRoot = new Directory(false);
				projRoot._childs.Add("temp",new Directory(false));
				projRoot._childs.Add("data",new Directory(false));
				projRoot._childs.Add("persistentData",new Directory(false));
				_childs.Add(string.Empty, projRoot);
			}
		}

		/// <summary>
		/// "/data/a.txt" gives "", "data", "a.txt", and "/data/" gives "", "data", "" with an empty
		/// last segment.
		/// </summary>
		private string[] SeparatePath(string path)
		{
			return path.Split(_projectRoot.ToCharArray());
		}

		/// <summary>
		/// Walks every segment except the last and returns null at the first one missing. A
		/// one-segment path returns this directory.
		/// </summary>
		private Directory GetParentDirectoryByPath(string[] path)
		{
			Directory dir = this;
			//get parent dir
			for(int i = 0; i < path.Length - 1; i++) {
				if(!dir._childs.TryGetValue(path[i], out dir)) {
					return null;
				}
			}
			return dir;
		}

		public bool FileExists(string fullPath)
		{
			bool exists = false;
			var path = SeparatePath(fullPath);
			var parent = GetParentDirectoryByPath(path);
			if(parent != null) {
				exists = parent._files.ContainsKey(path[path.Length - 1]);
			}
			return exists;
		}

		/// <summary>
		/// For "/data/sub/a", the parent path "/data/sub" is created segment by segment, and the
		/// lookup is then repeated. An existing file of the same name is replaced.
		/// </summary>
		public void CreateFileWithData(string fullPath, byte[] data)
		{
			var path = SeparatePath(fullPath);

			var parent = GetParentDirectoryByPath(path);
			if(parent == null) {
				CreateDirectory(string.Join(PATH_SEPARATOR, path, 0, path.Length - 1));
				parent = GetParentDirectoryByPath(path);
			}

			var file = new File(fullPath);
			file.Data = data;

			//create file
			parent._files[path[path.Length - 1]] = file;
		}

		/// <summary>
		/// Replaces any existing file with an empty one, and its contents are stored only when the
		/// returned stream is disposed.
		/// </summary>
		public Stream CreateFile(string fullPath)
		{
			var path = SeparatePath(fullPath);

			var parent = GetParentDirectoryByPath(path);
			
			File file = new File(fullPath);
			
			//create file
			parent._files[path[path.Length - 1]] = file;
			
			return new MemoryFileStream(file);
		}

		public Stream OpenRead(string fullPath)
		{
			Stream stream = null;
					
			var file = GetFile(fullPath);
			if(file != null) {
				
				//return stream
				stream = new ReadonlyMemoryFileStream(file);
			}
			return stream;
		}

		public Stream Open(string fullPath, FileUtils.FileMode mode)
		{
			MemoryFileStream stream = null;
			var path = SeparatePath(fullPath);
			
			var parent = GetParentDirectoryByPath(path);
			
			//file not exists
			if(parent == null) {
				throw new FileNotFoundException(string.Format("File \"{0}\" not found", fullPath));
			}
			
			File file = null;
			switch(mode)	
			{
			case FileUtils.FileMode.Append:
				if(!parent._files.TryGetValue(path[path.Length - 1], out file)) {
					
					file = new File(fullPath);
					parent._files.Add(path[path.Length - 1], file);
				}
				stream = new MemoryFileStream(file);
				// The stream constructor rewinds to 0, so Append moves the position to the end of
				// the existing bytes.
				stream.Position = file.Data.Length;
				break;
			case FileUtils.FileMode.Create:
				// Create drops any existing entry before adding a fresh empty file.
				parent._files.Remove(path[path.Length - 1]);
				file = new File(fullPath);
				parent._files.Add(path[path.Length - 1], file);
				stream = new MemoryFileStream(file);
				break;
			case FileUtils.FileMode.CreateNew:
				if(parent._files.ContainsKey(path[path.Length - 1])) {
					throw new IOException(string.Format("File \"{0}\" already exist", fullPath));
				}
				file = new File(fullPath);
				parent._files.Add(path[path.Length - 1], file);
				stream = new MemoryFileStream(file);
				break;
			case FileUtils.FileMode.Open:
				if(!parent._files.TryGetValue(path[path.Length - 1], out file)) {
					throw new FileNotFoundException(string.Format("File \"{0}\" not found", fullPath));
				}
				stream = new MemoryFileStream(file);
				break;
			case FileUtils.FileMode.OpenOrCreate:
				if(!parent._files.TryGetValue(path[path.Length - 1], out file)) {
					file = new File(fullPath);
					parent._files.Add(path[path.Length - 1], file);
				}
				stream = new MemoryFileStream(file);
				break;
			case FileUtils.FileMode.Truncate:
				if(!parent._files.TryGetValue(path[path.Length - 1], out file)) {
					throw new FileNotFoundException(string.Format("File \"{0}\" not found", fullPath));
				}
				// Truncate empties the data immediately, but persistence to WebPlayerFilesystem
				// happens only when the stream is disposed.
				file.Data = new byte[0];
				stream = new MemoryFileStream(file);
				break;
			}
			return stream;
		}

		public File GetFile(string fullPath)
		{
			File file = null;
			var path = SeparatePath(fullPath);
			
			var parent = GetParentDirectoryByPath(path);
			
			if(parent != null) {
				parent._files.TryGetValue(path[path.Length - 1], out file);
			}
			return file;
		}

		/// <summary>
		/// Treats fullPath as a directory and prefixes each file name with it, so "/data" yields
		/// "/data/a.txt". "/data/" looks up a child named "" and returns an empty array.
		/// </summary>
		public string[] GetFiles (string fullPath)
		{
			string[] files = new string[0];
			var path = SeparatePath(fullPath);
			
			var parent = GetParentDirectoryByPath(path);
			
			if(parent != null) {
				//get child directory
				if(parent._childs.TryGetValue(path[path.Length - 1], out parent)) {
					//make massive
					files = new string[parent._files.Count];
					var format = fullPath + "/{0}";
					var index = 0;
					foreach(var file in parent._files) {
						files[index] = string.Format(format, file.Key);
						++index;
					}
				}
			}
			return files;
		}

		public void DeleteFile (string fullPath)
		{
			var path = SeparatePath(fullPath);
			var parent = GetParentDirectoryByPath(path);
			parent._files.Remove(path[path.Length - 1]);
		}

		/// <summary>
		/// Removes the named subdirectory from its parent in the in-memory tree only.
		/// </summary>
		public void DeletePath(string fullPath, bool recursive)
		{
			var path = SeparatePath(fullPath);
			var parent = GetParentDirectoryByPath(path);
			parent._childs.Remove(path[path.Length - 1]);
		}
		
		public string[] GetDirectories(string fullPath)
		{
			string[] childs = new string[0];
			
			var path = SeparatePath(fullPath);
			var parent = GetParentDirectoryByPath(path);
			if(parent != null) {
				//get child directory
				if(parent._childs.TryGetValue(path[path.Length - 1], out parent)) {
					//make massive
					childs = new string[parent._childs.Count];
					var format = fullPath + "/{0}";
					var index = 0;
					foreach(var child in parent._childs) {
						childs[index] = string.Format(format, child.Key);
						++index;
					}
				}
			}
			return childs;
		}
		
		public bool DirectoryExists(string fullPath)
		{
			bool exists = false;
			var path = SeparatePath(fullPath);
			var parent = GetParentDirectoryByPath(path);
			if(parent != null) {
				exists = parent._childs.ContainsKey(path[path.Length - 1]);
			}
			return exists;
		}

		/// <summary>
		/// Starts from this node and creates every missing segment, including empty ones, so a
		/// trailing "/" adds a child named "". Existing segments are reused without error.
		/// </summary>
		public void CreateDirectory(string fullPath)
		{
			var path = SeparatePath(fullPath);

			var parent = this;

			foreach(var sub in path) {
				Directory dir = null;
				if(!parent._childs.TryGetValue(sub, out dir)) {
					dir = new Directory(false);
					parent._childs.Add(sub, dir);
				}
				parent = dir;
			}
		}
	}

	private class File
	{
		public File(string fullPath)
		{
			Data = new byte[0]; 
			LastWriteTime = DateTime.UtcNow;
			IsReadOnly = false;
			FullPath = fullPath;
		}

		public DateTime LastWriteTime
		{
			get;
			set;
		}

		public byte[] Data
		{
			get;
			set;
		}

		public bool IsReadOnly
		{
			get;
			set;
		}

		public string FullPath
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Copies the file's bytes into an expandable stream. On Dispose(true) it stores ToArray() back
	/// into the File and writes it to WebPlayerFilesystem, then clears _file so a second Dispose
	/// writes nothing.
	/// </summary>
	private class MemoryFileStream : MemoryStream
	{
		private File _file;
		

		public MemoryFileStream(File file)
		{
			_file = file;
			Write(_file.Data, 0, _file.Data.Length);
			Position = 0;
		}

		protected override void Dispose (bool disposing)
		{
			if(disposing) {
				if(_file != null) {
					_file.Data = ToArray();
					WebPlayerFilesystem.Write( _file.FullPath, _file.Data);
					_file = null;
				}
			}
			base.Dispose (disposing);
		}
	}

	/// <summary>
	/// Wraps the file's current array as non-writable, so a later replacement of File.Data does not
	/// change an open reader.
	/// </summary>
	private class ReadonlyMemoryFileStream : MemoryStream
	{
		public ReadonlyMemoryFileStream(File file)
			: base(file.Data, false)
		{
		}
	}

	#endregion
}
