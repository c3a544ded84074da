/*
 * Holds the chosen map's index, nickname, file name, checksum, version and data dictionary, plus
 * an isChanged flag. Only the mapIndex setter and SetMapData raise that flag, and only when the
 * new value differs from the stored one. The other setters store their values without touching it.
 * Nothing here clears the flag again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using XLua;
using MiniJSON;

[Hotfix]
public class GameMapInfo {
    int _mapIndex;

    public GameMapInfo() {
        // Starting at -1 means that the first assignment of any non-negative index sets isChanged.
        _mapIndex = -1;
        _inputNickName = string.Empty;
    }

    public int mapIndex {
        get { return _mapIndex; }
        set {
            // Reassigning the same index returns early, so isChanged keeps its current value.
            if (_mapIndex == value) {
                return;
            }
            isChanged = true;
            _mapIndex = value;
        }
    }

    string _inputNickName;
    public string nickName {
        get { return _inputNickName; }
        set {
            _inputNickName = value;
        }
    }

    string _fileName;
    public string fileName {
        get { return _fileName; }
        set {
            _fileName = value;
        }
    }

    string _checksum;
    public string checksum {
        get { return _checksum; }
        set { _checksum = value; }
    }

    int _version;
    public int version {
        get { return _version; }
        set { _version = value; }
    }

    bool _isChanged;
    public bool isChanged {
        get { return _isChanged; }
        set { _isChanged = value; }
    }

    Dictionary<string, object> _mapData;
    /// <summary>
    /// The two dictionaries are compared by their JSON text, not by reference. A separate
    /// dictionary with equal content therefore leaves isChanged unset. The first call, while
    /// _mapData is still null, always sets it.
    /// </summary>
    public void SetMapData(Dictionary<string, object> mapData) {
        if (_mapData != null) {
            var serialA = Json.Serialize(mapData);
            var serialB = Json.Serialize(_mapData);
            if (serialA == serialB) {
                return;
            }
        }

        isChanged = true;
        _mapData = mapData;
    }

    public Dictionary<string, object> GetMapData() {
        return _mapData;
    }

    public void RemoveMapData() {
        // Clear empties the stored instance itself, which is the same dictionary passed to
        // SetMapData, so every other holder of it sees it empty.
        if (_mapData != null)
            _mapData.Clear();
        _mapData = null;
    }

}
