/*
 * Stores byte arrays as named files in a browser-side database, reached through JavaScript
 * injected into the page hosting the Unity web player. The public static Write, Read and GetFiles
 * methods first check a connection state held by the single surviving instance. Before a
 * connection exists they queue themselves, and Update replays them. When storage is unavailable
 * they fail at once through their callback. When connected they start a JavaScript request.
 * JavaScript answers by calling the private callback methods with semicolon-separated strings, and
 * each answer moves a request from a "begun" dictionary keyed by file name into an active
 * dictionary keyed by a key JavaScript issues. Writes leave in base64 chunks and reads return the
 * same way, being joined before the callback runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WebPlayerFilesystem : MonoBehaviour, ILoggable {
  /// <summary>
  /// Name of the database passed to connectToDb; it is also used in log messages.
  /// </summary>
  private const string database = "ObveRix.filesystem";
  private const string jsObject = "fs";
  private const string unityJsObject = "u";

  private const int maxBytesToWrite = 1048576; //1MB

  /// <summary>
  /// CheckComplete compares its argument with this value to decide whether the shim script is
  /// injected before filesystem.js.
  /// </summary>
  private string CHECK_OPENDB_RESPONSE_SUCCESS = "1";

  /// <summary>
  /// Statement evaluated in the page after the scripts load; it creates the object that CallJS
  /// addresses through jsObject, passing the page variable named by unityJsObject to its
  /// constructor.
  /// </summary>
  private readonly string jsFilesystemInitializer = string.Format("var {0} = new ObveRixFilesystem({1});", jsObject, unityJsObject);

  private class WriteInfo {
    public string FileName { get; set; }
    public byte[] Data { get; set; }
    public Action<bool, string> Callback { get; set; }

    /// <summary>
    /// Index of the next byte to send; WriteIteration advances it by each chunk's length.
    /// </summary>
    public int Offset { get; set; } //only used when writing in parts
  }

  private class FileListInfo {
    public List<string> Files { get; set; }
    public Action<IEnumerable<string>> Callback { get; set; }
  }

  private class ReadInfo {
    public string FileName { get; set; }
    public Action<bool, byte[], string> Callback { get; set; }
    public List<byte[]> Data { get; set; }
  }

  private enum State {
    NotYetConnected,
    Unavailable,
    Connected
  }

  private State _state = State.NotYetConnected;

  private string _dbKey = null;
  private static WebPlayerFilesystem _instance = null;

  /// <summary>
  /// Requests waiting for beginWrite to answer, keyed by file name, so a second write to the same
  /// name before OnBeginWrite arrives makes Dictionary.Add throw.
  /// </summary>
  private Dictionary<string, WriteInfo> _begunWrites = new Dictionary<string, WriteInfo>();
  /// <summary>
  /// Writes in progress, keyed by the write key JavaScript returns in OnBeginWrite.
  /// </summary>
  private Dictionary<string, WriteInfo> _writes = new Dictionary<string, WriteInfo>();

  private FileListInfo _currentList = null;
  private Dictionary<string, FileListInfo> _fileLists = new Dictionary<string, FileListInfo>();

  private Dictionary<string, ReadInfo> _begunReads = new Dictionary<string, ReadInfo>();
  private Dictionary<string, ReadInfo> _reads = new Dictionary<string, ReadInfo>();

  /// <summary>
  /// Static so that calls made before any instance exists can be queued; Update drains it.
  /// </summary>
  private static Queue<Action> _tasks = new Queue<Action>();

  public static void Write(string fileName, byte[] data, Action<bool, string> callback = null) {
    var state = GetState();
    switch (state) {
      case State.NotYetConnected:
        // The lambda calls the public method again rather than the instance method, so the state
        // is checked again when Update replays it.
        _tasks.Enqueue(() => {
          Write(fileName, data, callback);
        });
        break;
      case State.Unavailable:
        if (callback != null)
          callback(false, "DB unavailable");
        break;
      case State.Connected:
        _instance.Write(new WriteInfo() { FileName = fileName, Data = data, Callback = callback });
        break;
    }
  }

  public static void GetFiles(Action<IEnumerable<string>> callback) {
    var state = GetState();
    switch (state) {
      case State.NotYetConnected:
        _tasks.Enqueue(() => {
          GetFiles(callback);
        });
        break;
      case State.Unavailable:
        if (callback != null)
          callback(new List<string>());
        break;
      case State.Connected:
        _instance.GetFiles(new FileListInfo() { Files = new List<string>(), Callback = callback });
        break;
    }
  }

  public static void Read(string fileName, Action<bool, byte[], string> callback) {
    var state = GetState();
    switch (state) {
      case State.NotYetConnected: //html5 db is not available yet
        _tasks.Enqueue(() => {
          Read(fileName, callback);
        });
        break;
      case State.Unavailable:
        if (callback != null)
          callback(false, null, "DB unavailable");
        break;
      case State.Connected: //db is available
        _instance.Read(new ReadInfo() { FileName = fileName, Callback = callback, Data = new List<byte[]>() });
        break;
    }
  }

  /// <summary>
  /// Calls the named method on the injected page object, so CallJS("read", key, readKey) calls
  /// fs.read with those two arguments.
  /// </summary>
  private static void CallJS(string method, params object[] args) {
    Application.ExternalCall(string.Format("{0}.{1}", jsObject, method), args);
  }

  /// <summary>
  /// Loads a TextAsset from a Resources path and evaluates its text in the page.
  /// </summary>
  private static void InjectJSFromResource(string assetName) {
    TextAsset jsResource = Resources.Load(assetName) as TextAsset;
    Application.ExternalEval(jsResource.text);
  }

  void Awake() {

  }

  void Start() {

  }

  /// <summary>
  /// Starts the setup: the first instance to receive this becomes the singleton and survives scene
  /// loads, while later ones destroy themselves. Outside the web player the state goes straight to
  /// Unavailable, so queued tasks then fail through their callbacks. Otherwise the scripts are
  /// injected, the proxy object is created and the availability check starts, with its reply
  /// arriving in IsDbAvailable.
  /// </summary>
  public void CheckComplete(string res) {
    Log.Info("WebSQL open db check complete res = " + res);

    if (_instance == null) {
      _instance = this;
      DontDestroyOnLoad(gameObject);

      //DB supported only by web player
      if (!Application.isWebPlayer) {
        _state = State.Unavailable;
      } else {
        if (res == CHECK_OPENDB_RESPONSE_SUCCESS)
          InjectJSFromResource("JavaScript/IndexedDBShim.min.js");
        InjectJSFromResource("JavaScript/filesystem.js");
        //injects javascript object that will work as proxy between unity and js scripts
        Application.ExternalEval(jsFilesystemInitializer);
      }
    } else {
      Destroy(gameObject);
    }

    // The state can only still be NotYetConnected after the web player branch, because the other
    // branch sets Unavailable.
    if (GetState() == State.NotYetConnected)
      CallJS("isDbAvailable", gameObject.name, "IsDbAvailable");
  }

  /// <summary>
  /// Replays at most one queued task per frame, and only after the state has left NotYetConnected,
  /// so each replayed task sees Connected or Unavailable.
  /// </summary>
  void Update() {
    var state = GetState();
    if (state != State.NotYetConnected) {
      if (_tasks.Count > 0) {
        _tasks.Dequeue()();
      }
    }
  }

  void OnDestroy() {
    if (this == _instance)
      _instance = null;
  }

  /// <summary>
  /// With no instance yet, every public call is treated as not yet connected and gets queued.
  /// </summary>
  private static State GetState() {
    return _instance != null ? _instance._state : State.NotYetConnected;
  }

  /// <summary>
  /// Only registers the request; no data is sent until OnBeginWrite supplies a write key.
  /// </summary>
  private void Write(WriteInfo info) {
    _begunWrites.Add(info.FileName, info);

    CallJS("beginWrite", _dbKey, info.FileName, gameObject.name);
  }

  /// <summary>
  /// Sends the next chunk, or ends the write once the offset reaches the length. For 2,621,440
  /// bytes it sends 1,048,576, then 1,048,576, then 524,288 bytes on three calls, and sends
  /// endWrite on the fourth; an empty array goes straight to endWrite. Each call after the first is
  /// triggered by OnWrite.
  /// </summary>
  private void WriteIteration(string writeKey) {
    var info = _writes[writeKey];
    if (info.Offset == info.Data.Length) { //write finished
      CallJS("endWrite", _dbKey, writeKey);
      return;
    }

    int bytesToWrite = Math.Min(maxBytesToWrite, info.Data.Length - info.Offset);
    string dataChunk = Convert.ToBase64String(info.Data, info.Offset, bytesToWrite);
    CallJS("write", _dbKey, writeKey, dataChunk);
    info.Offset += bytesToWrite;
  }

  /// <summary>
  /// Only one list request is held here, until OnGetFileList moves it into _fileLists under the key
  /// JavaScript returns.
  /// </summary>
  private void GetFiles(FileListInfo info) {
    _currentList = info;
    CallJS("getFileList", _dbKey, gameObject.name);
  }

  /// <summary>
  /// Like Write, this only registers the request by file name; reading starts in OnBeginRead.
  /// </summary>
  private void Read(ReadInfo info) {
    _begunReads.Add(info.FileName, info);
    CallJS("beginRead", _dbKey, info.FileName, gameObject.name);
  }

  // ------------------------- CALLBACKS -------------------------

  void IsDbAvailable(string message) {
    // Reply to the isDbAvailable call made in CheckComplete; "true" starts connectToDb, whose
    // result comes back in OnConnect or OnConnectError.
    if (message == "true") {
      CallJS("connectToDb", database, gameObject.name);
    } else {
      _state = State.Unavailable;

      this.LogError("Persistent file storage unavailable");
    }
  }
  void OnConnect(string message) {
    // The database key is the second semicolon-separated field, and every later request passes it
    // to JavaScript.
    _dbKey = message.Split(';')[1];
    _state = State.Connected;

    this.LogInfo(string.Format("Connected to database {0} with key {1}", database, _dbKey));
  }

  void OnConnectError(string message) {
    var error = message.Split(';')[1];
    _state = State.Unavailable;

    this.LogError(string.Format("Connection error to database {0}: {1}", database, error));
  }

  /// <summary>
  /// After a close, queued and new calls fail through their callbacks, because the state is
  /// Unavailable.
  /// </summary>
  void OnConnectionClose(string dbKey) {
    this.LogInfo(String.Format("Connection with key {0} closed", dbKey));

    _dbKey = null;
    _state = State.Unavailable;
  }

  void OnConnectionCloseError(string message) {
    _dbKey = null;
    _state = State.Unavailable;

    var error = message.Split(';')[1];
    this.LogError(string.Format("Error during closing connection with database {0}: {1}", database, error));
  }

  void OnBeginWrite(string message) {
    var messageArgs = message.Split(';');
    WriteInfo info;
    // The file name is the first field and the write key the second; the request moves from the
    // name-keyed dictionary to the key-keyed one before the first chunk goes out.
    if (!_begunWrites.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Begin write in unknown file {0}", messageArgs[0]));
      return;
    }

    this.LogInfo(string.Format("Begin write in file {0}", messageArgs[0]));
    _begunWrites.Remove(messageArgs[0]);
    _writes.Add(messageArgs[1], info);
    WriteIteration(messageArgs[1]);
  }

  void OnBeginWriteError(string message) {
    var messageArgs = message.Split(';');
    WriteInfo info;
    // In this message the file name is the second field and the error text the third.
    if (!_begunWrites.TryGetValue(messageArgs[1], out info)) {
      this.LogError(string.Format("Error on begin write in unknown file {0}: {1}", messageArgs[1], messageArgs[2]));
      return;
    }

    this.LogError(string.Format("Error on begin write in file {0}: {1}", messageArgs[1], messageArgs[2]));
    if (info.Callback != null)
      info.Callback(false, messageArgs[2]);
    _begunWrites.Remove(messageArgs[1]);
  }

  /// <summary>
  /// Acknowledgement of one chunk; it triggers the next chunk or endWrite.
  /// </summary>
  void OnWrite(string writeKey) {
    WriteInfo info;
    if (!_writes.TryGetValue(writeKey, out info)) {
      this.LogError(string.Format("Unknown write key {0}", writeKey));
      return;
    }

    this.LogInfo(string.Format("Writing in file {0}", info.FileName));
    WriteIteration(writeKey);
  }

  void OnWriteError(string message) {
    var messageArgs = message.Split(';');
    WriteInfo info;
    // A failed chunk ends the write: the callback gets false and the entry is removed, so later
    // replies for that key are logged as unknown.
    if (!_writes.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Error writing in unknown write key {0}: {1}", messageArgs[0], messageArgs[1]));
      return;
    }

    this.LogError(string.Format("Error writing in file {0}: {1}", info.FileName, messageArgs[1]));
    if (info.Callback != null)
      info.Callback(false, messageArgs[1]);
    _writes.Remove(messageArgs[0]);
  }

  void OnEndWrite(string writeKey) {
    WriteInfo info;
    if (!_writes.TryGetValue(writeKey, out info)) {
      this.LogError(string.Format("End write with unknown write key {0}", writeKey));
      return;
    }

    this.LogInfo(string.Format("End write in file {0}", info.FileName));

    // Success is reported only here, after JavaScript confirms endWrite.
    if (info.Callback != null)
      info.Callback(true, String.Empty);

    _writes.Remove(writeKey);
  }

  void OnEndWriteError(string message) {
    var messageArgs = message.Split(';');
    WriteInfo info;
    if (!_writes.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Error on end write with unknown write key {0}: {1}", messageArgs[0], messageArgs[1]));
      return;
    }

    this.LogError(string.Format("Error on end write in file {0}", info.FileName, messageArgs[1]));

    if (info.Callback != null)
      info.Callback(false, messageArgs[1]);

    _writes.Remove(messageArgs[0]);
  }

  /// <summary>
  /// Receives the key for the list started by GetFiles; names then arrive one at a time in
  /// OnNextFile, and the callback runs in OnEndFileList.
  /// </summary>
  void OnGetFileList(string getListKey) {
    if (_currentList == null) {
      this.LogError(string.Format("Start unknown file list with key {0}", getListKey));
      return;
    }

    this.LogInfo(string.Format("Start file list with key {0}", getListKey));
    _fileLists.Add(getListKey, _currentList);
    _currentList = null;
  }

  void OnGetFileListError(string message) {
    if (_currentList == null) {
      this.LogError(string.Format("Error on start unknown file list: {0}", message));
      return;
    }

    this.LogError(string.Format("Error on start file list: {0}", message));
    _currentList = null;
  }

  void OnNextFile(string message) {
    string[] messageArgs = message.Split(';');
    FileListInfo info;
    if (!_fileLists.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Next file in list with unknown key {0}", messageArgs[0]));
      return;
    }

    // The file name is the second field of the message and is appended in arrival order.
    info.Files.Add(messageArgs[1]);
    this.LogInfo(string.Format("Next file in list with key {0}: {1}", messageArgs[0], messageArgs[1]));
  }

  void OnEndFileList(string getListKey) {
    FileListInfo info;
    if (!_fileLists.TryGetValue(getListKey, out info)) {
      this.LogError(string.Format("End of file list with unknown key {0}", getListKey));
      return;
    }

    this.LogInfo(string.Format("End of file list with key {0}", getListKey));
    if (info.Callback != null)
      info.Callback(info.Files);

    _fileLists.Remove(getListKey);
  }

  void OnBeginRead(string message) {
    var messageArgs = message.Split(';');
    ReadInfo info;
    // Follows the same handoff as OnBeginWrite, then sends the first read request with the new
    // read key.
    if (!_begunReads.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Begin read from unknown file {0}", messageArgs[0]));
      return;
    }

    this.LogInfo(string.Format("Begin read from file {0}", messageArgs[0]));
    _begunReads.Remove(messageArgs[0]);
    _reads.Add(messageArgs[1], info);
    CallJS("read", _dbKey, messageArgs[1]);
  }

  void OnBeginReadError(string message) {
    var messageArgs = message.Split(';');
    ReadInfo info;
    if (!_begunReads.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Error on begin read from unknown file {0}: {1}", messageArgs[0], messageArgs[1]));
      return;
    }

    this.LogError(string.Format("Error on begin read from file {0}: {1}", messageArgs[0], messageArgs[1]));
    if (info.Callback != null)
      info.Callback(false, null, messageArgs[1]);
    _begunReads.Remove(messageArgs[0]);
  }


  /// <summary>
  /// Each reply carries the read key and one base64 chunk; the chunk is decoded and stored, and the
  /// next read is requested at once, repeating until JavaScript answers with OnEndRead.
  /// </summary>
  void OnRead(string message) {
    var messageArgs = message.Split(';');
    ReadInfo info;
    if (!_reads.TryGetValue(messageArgs[0], out info)) {
      this.LogError(string.Format("Read with unknown read key {0}", messageArgs[0]));
      return;
    }

    var data = Convert.FromBase64String(messageArgs[1]);
    info.Data.Add(data);

    CallJS("read", _dbKey, messageArgs[0]);
  }

  void OnEndRead(string readKey) {
    ReadInfo info;
    if (!_reads.TryGetValue(readKey, out info)) {
      this.LogError(string.Format("End read with unknown read key {0}", readKey));
      return;
    }

    this.LogInfo(string.Format("End read from file {0} with key {1}", info.FileName, readKey));
    // Joins the chunks in arrival order in two passes: the first sums their lengths to size the
    // array, and the second copies each chunk at a running offset. Chunks of 3 and 5 bytes give an
    // 8-byte result, with the second chunk starting at index 3. Without a callback the chunks are
    // never joined.
    if (info.Callback != null) {
      int fileSize = 0;
      foreach (var chunk in info.Data) {
        fileSize += chunk.Length;
      }

      byte[] result = new byte[fileSize];

      fileSize = 0;
      foreach (var chunk in info.Data) {
        chunk.CopyTo(result, fileSize);
        fileSize += chunk.Length;
      }

      info.Callback(true, result, string.Empty);
    }

    // After removal, any further reply with this key is logged as unknown.
    _reads.Remove(readKey);
  }
}
