using System.IO;
using UnityEngine;


public enum FileBrowserType
{
    File,
    Directory
}

public class FileBrowser
{
    private GUISkin _skin;
	
    private string _name;
    private string _currentPath;
    private string _path;
	
    private Vector2 _currentScrollPosition;
    
	private FileBrowserType _type;
	
    private DirectoryInfo _directory;
    private FileSystemInfo[] _files;
	
    private bool _readFile;
	
    //Width of window to display
    private float _maxWidth; 
	
    // Init FileBrowser
    public FileBrowser(Rect position, string name, GUISkin skin)
    {
        this._skin = skin;
		
        this._name = name;
        this._path = Application.persistentDataPath;
        this._currentPath = this._path;
		
        this._maxWidth = position.width;
		
        _currentScrollPosition = Vector2.zero;

		_type = FileBrowserType.File;
		
        GotoDirectory(_currentPath);
    }

    // Returns back the selected file
    public string SelectedFile
    {
        get
        {
            _readFile = false;
            return _path;
        }
    }

    public void Draw()
    {
        GUI.skin = _skin;

        GUILayout.Label(_name);
		
        GUILayout.BeginHorizontal();
        DrawPathPart();
        GUILayout.EndHorizontal();		

        _currentScrollPosition = GUILayout.BeginScrollView(_currentScrollPosition);
        DrawFiles();
        GUILayout.EndScrollView();
    }

    // Draws parts of the path and lets the user jump to the different directories
    private void DrawPathPart()
    {
        int lastPathPart = 0;

        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            lastPathPart = _path.LastIndexOf("\\", System.StringComparison.OrdinalIgnoreCase);
        }
        else
        {
            lastPathPart = _path.LastIndexOf("/", System.StringComparison.OrdinalIgnoreCase);
        }

        // Extract the current directory out of the path
        string currentPath = _path.Substring(lastPathPart + 1);

        // Get the full name of this directory
        if (GUILayout.Button(currentPath, GUILayout.MaxWidth((_maxWidth * 0.8f) + 3), GUILayout.Width((_maxWidth * 0.8f) + 3)))
        {
            GotoDirectory(_directory.FullName);
        }
    }

    // Either draws the files and folders or reads in the selected file and
    // saves it to _path variable
    private void DrawFiles()
    {
		GUILayoutOption titleWidth = GUILayout.MaxWidth(_maxWidth);
        foreach (var file in _files)
        {
            // Draw only files which muss be visible
            if ((file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
            {
                if (file is DirectoryInfo)
                {
                    if (GUILayout.Button(file.Name, _skin.GetStyle("Folder"), titleWidth, GUILayout.Height(32.0f)))
                    {
                        GotoDirectory(file.FullName);

                        // Set font size of label back to standard size
                        _skin.label.fontSize = 24;
                        break;
                    }
				}
                else
                {
					bool isShowAsButton = (_type == FileBrowserType.File);
						
                    GUI.enabled =(isShowAsButton);
					
                    if (GUILayout.Button(file.Name, _skin.GetStyle("File"), titleWidth, GUILayout.Height(_skin.label.fontSize - 4)))
                    {
                        _path = file.FullName;
						if (isShowAsButton == true)
						{
                        	_readFile = true;
						}
                    }
					
                    GUI.enabled = true;
                }
            }
        }
    }

    // Changes to the given directory
    private void GotoDirectory(string directory)
    {
        _path = directory;
        _directory = new DirectoryInfo(directory);
        _files = _directory.GetFileSystemInfos();
    }
}
