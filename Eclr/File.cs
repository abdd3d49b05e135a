namespace Eclr
{
  /// <summary>
  /// Specifies constants that define how a file should be opened.
  /// </summary>
  [Managed]
  [System.Obsolete("Use 'System.IO.FileMode' instead")]
  public enum FileMode : ushort
  {
    /// <summary>
    /// Creates a new file.
    /// </summary>
    Create = 0,
    /// <summary>
    /// Opens an existing file.
    /// </summary>
    Open = 1
  }
  /// <summary>
  /// Specifies the method of seeking in a file.
  /// </summary>
  [Managed]
  [System.Obsolete("Use 'System.IO.SeekOrigin' instead")]
  public enum FileSeekOrigin : ushort
  {
    /// <summary>
    /// Specifies the beginning of a file.
    /// </summary>
    Begin = 0,
    /// <summary>
    /// Specifies the current position within a file.
    /// </summary>
    Current = 1,
    /// <summary>
    /// Specifies the end of a file.
    /// </summary>
    End = 2
  };

  /// <summary>
  /// The file class represents a file on the filesystem
  /// </summary>
  [System.Obsolete("Please use class 'System.IO.File' instead")]
  public class File
  {
    /// <summary>
    /// Reserved file slots
    /// </summary>
    [Managed] private const ushort nFileSlot = 8;

    /// <summary>
    /// File path name
    /// </summary>
    unsafe public byte* FileName;
    /// <summary>
    /// System reference to file
    /// </summary>
    public ushort TableEntry;
    /// <summary>
    /// Used flag
    /// </summary>
    public bool IsUsed;
    /// <summary>
    /// Reserved flag
    /// </summary>
    public bool IsReserved;

    /// <summary>
    /// Fixed table of nFileSlot (8) entries, allocated by the static constructor. Array index i
    /// holds the File whose TableEntry is i + 1, so TableEntry 0 never names a slot.
    /// </summary>
    [Managed]
    [ArrayShape(File.nFileSlot)]
    private static File[] FileSlotList;

    /// <summary>
    /// File constructor
    /// </summary>
    [Managed]
    public File() { }

    /// <summary>
    /// File destructor
    /// </summary>
    [Managed]
    ~File() { Close(); }

    /// <summary>
    /// File object reservation
    /// </summary>
    /// <param name="pathName">File path name</param>
    /// <param name="fileMode">Open file mode</param>
    /// <returns>Success</returns>
    unsafe public bool Open(byte* pathName, ushort fileMode)
    { return false; }

    /// <summary>
    /// Read data from file
    /// </summary>
    /// <param name="buffer">Pointer to buffer</param>
    /// <param name="offset">File data offset to start reading</param>
    /// <param name="count">Byte count to read</param>
    /// <returns>Byte count read</returns>
    unsafe public int Read(void* buffer, uint offset, uint count)
    { return 0; }

    /// <summary>
    /// Write data to file
    /// </summary>
    /// <param name="buffer">Pointer to buffer</param>
    /// <param name="offset">File data offset to start writing</param>
    /// <param name="count">Byte count to write</param>
    /// <returns>Byte count written</returns>
    unsafe public int Write(void* buffer, uint offset, uint count)
    { return 0; }

    /// <summary>
    /// Seek operation
    /// </summary>
    /// <param name="offset">Seek pointer movement</param>
    /// <param name="origin">Seek pointer movement starting point</param>
    /// <returns>New seek pointer position</returns>
    public int Seek(int offset, ushort origin)
    { return 0; }

    /// <summary>
    /// Get current seek pointer position
    /// </summary>
    /// <returns>Current seek pointer position</returns>
    public int Tell()
    { return 0; }

    /// <summary>
    /// Close open file
    /// </summary>
    /// <returns>Success</returns>
    public bool Close()
    { return false; }

    /// <summary>
    /// Deletes a file
    /// </summary>
    /// <param name="pathName">Path name of the file</param>
    /// <returns>Success</returns>
    unsafe public static bool Delete(byte* pathName)
    { return false; }
    
    [Managed]
    static File()
    {
    	// Every slot starts null. File objects are created on demand by GetFreeFileSlot, and
    	// nothing in this class sets a slot back to null.
    	FileSlotList = new File[File.nFileSlot];	
    }
    
    /// <summary>
    /// Free File object reservation
    /// </summary>
    /// <returns>Reserved file object</returns>
    [Managed]
    public static File GetFreeFileSlot()
    {
    	File freeSlot = null;
    	bool slotReused;
    	ushort index, index2;
    	
    	// All slot methods lock the array itself. Its reference is set once in the static
    	// constructor, so every caller locks the same object.
    	lock(File.FileSlotList)
    	{
    		slotReused = false;
            
            // First pass: reuse an existing File whose IsReserved is false. Setting IsReserved
            // inside the lock keeps two callers from claiming the same object.
            for(index = 0;
                index < File.nFileSlot;
                index++)
            {	
            	freeSlot = File.FileSlotList[index];
            	if(freeSlot != null)
            	{
            		if(freeSlot.IsReserved == false)
            		{
            			freeSlot.IsReserved = true;
            			slotReused = true;
            			break;
            		}
            	}
            	// This runs only when the slot was not taken, so freeSlot is null if the loop ends
            	// without a match.
            	freeSlot = null;
            }
            
            // Second pass: create a File in the first null slot. If all eight slots hold reserved
            // files, freeSlot stays null and null is returned.
            if(slotReused == false)
            {
            	for(index2 = 0;
                	index2 < File.nFileSlot;
                	index2++)
            	{
            		if(File.FileSlotList[index2] == null)
            		{
            			freeSlot = new File();
		          	// TableEntry is 1-based, so slot 0 gets 1 and slot 7 gets 8. GetFileAtSlot
		          	// undoes this offset.
		          	freeSlot.TableEntry = (ushort)(index2+1);
		          	freeSlot.IsReserved = true;
		          	File.FileSlotList[index2] = freeSlot;
		          	break;
            		}
            	}
            }
	}        
	
	return freeSlot;
    }
    
    /// <summary>
    /// Get File object at specified slot from internal storage
    /// </summary>
    /// <param name="nTableEntry">System index reference to file object</param>
    /// <returns>Requested file object</returns>
    [Managed]
    public static File GetFileAtSlot(ushort nTableEntry)
    {
    	File foundFile = null;
    	
    	lock(File.FileSlotList)
    	{
    		// nTableEntry - 1 is computed as int, so 0 gives -1 and is rejected rather than
    		// wrapping. Entries 1 to 8 map to indexes 0 to 7. Any other entry, or a slot never
    		// filled, returns null.
    		if(((nTableEntry-1) >= 0) && ((nTableEntry-1) < File.nFileSlot))
    		{
    			foundFile = File.FileSlotList[nTableEntry-1];
    		}
    	}
    	
    	return foundFile;
    }
    
    /// <summary>
    /// Check if given filename is already open
    /// </summary>
    /// <param name="fileName">File path name</param>
    /// <returns>File open state</returns>
    [Managed]
    unsafe public static bool IsAlreadyOpen(byte* fileName)
    {
    	bool bFileAlreadyOpen = false;
    	ushort index;
    
    	lock(File.FileSlotList)
    	{
		for(index = 0;
	    	index < File.nFileSlot;
	    	index++)
		{	
		    // Short-circuit order matters: the null test guards the dereference, and only files
		    // marked IsUsed are compared. StrCmp returns 0 for equal names.
		    if((File.FileSlotList[index] != null) &&
			    (File.FileSlotList[index].IsUsed == true) &&
				     (Helper.StrCmp(File.FileSlotList[index].FileName,fileName) == 0))
		    {
		    	bFileAlreadyOpen = true;
		        break;
		    }
		}	
	}

	return bFileAlreadyOpen;
    }
  }
  
  /// <summary>
  /// Deprecated File class
  /// </summary>
  [Managed]
  [System.Obsolete("Please use class 'System.IO.File' instead")]
  public class File2xx
  {
    /// <summary>
    /// File path name
    /// </summary>
    unsafe public byte* FileName;
    /// <summary>
    /// System reference to file
    /// </summary>
    public ushort TableEntry;
    /// <summary>
    /// Used flag
    /// </summary>
    public bool IsUsed;
    /// <summary>
    /// Reserved flag
    /// </summary>
    public bool IsReserved;

    /// <summary>
    /// File object reservation
    /// </summary>
    /// <param name="pathName">File path name</param>
    /// <param name="fileMode">Open file mode</param>
    /// <returns>Success</returns>
    unsafe public bool Open(byte* pathName, ushort fileMode)
    { return false; }

    /// <summary>
    /// Read data from file
    /// </summary>
    /// <param name="buffer">Pointer to buffer</param>
    /// <param name="offset">File data offset to start reading</param>
    /// <param name="count">Byte count to read</param>
    /// <returns>Byte count read</returns>
    unsafe public int Read(void* buffer, uint offset, uint count)
    { return 0; }

    /// <summary>
    /// Write data to file
    /// </summary>
    /// <param name="buffer">Pointer to buffer</param>
    /// <param name="offset">File data offset to start writing</param>
    /// <param name="count">Byte count to write</param>
    /// <returns>Byte count written</returns>
    unsafe public int Write(void* buffer, uint offset, uint count)
    { return 0; }

    /// <summary>
    /// Seek operation
    /// </summary>
    /// <param name="offset">Seek pointer movement</param>
    /// <param name="origin">Seek pointer movement starting point</param>
    /// <returns>New seek pointer position</returns>
    public int Seek(int offset, ushort origin)
    { return 0; }

    /// <summary>
    /// Get current seek pointer position
    /// </summary>
    /// <returns>Current seek pointer position</returns>
    public int Tell()
    { return 0; }

    /// <summary>
    /// Close open file
    /// </summary>
    /// <returns>Success</returns>
    public bool Close()
    { return false; }

    /// <summary>
    /// Deletes a file
    /// </summary>
    /// <param name="pathName">Path name of the file</param>
    /// <returns>Success</returns>
    unsafe public static bool Delete(byte* pathName)
    { return false; }
  }
}
