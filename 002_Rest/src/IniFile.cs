/*
 * Signature for a callback that receives INI data as string pairs, with extra caller arguments
 * passed along.
 */
using System.Collections.Generic;

public delegate void IniLoadedCallback(IDictionary<string, string> data, params object[] args);
