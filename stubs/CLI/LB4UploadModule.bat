#!/bin/sh
# Stand-in for LB4UploadModule.bat, which LB4ModuleInfo (File > Upload Module) starts from its program folder
# through the shell (UseShellExecute; on Mono/Linux an executable script runs as itself), in the CLI folder,
# with the module info file as its one argument. Like the batch file, it hands the file to the upload tool.
exec ./LB4UploadModule.exe "$@"
