/*
 * Describes one file entry by index, path, hash, name, 64-bit size and modified time; isDirectory
 * is a char flag.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public struct SylelorFileInfo
    {
        public int index;
        public string filePath;
		public string fileHash;
        public string fileName;
        public Int64 size;
        public Int64 lastModified;
        public Char isDirectory;
        public int thumbnailSize;
	}
}
