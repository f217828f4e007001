#!/usr/bin/env python3
# Writes the installed server's standard metadata (no file of the project held it), in its plainest working form:
# the one layer of 018's MetadataStack (OperaStandard/, in the form 008's MetadataFolders reads) describing the same
# user roles, databases, tables and fields as the live data dictionary the server already uses (007's
# DataDictionaryAssistant.dll, read by MetadataFromAssistant.cs through 008's own models), and pegasus_check.txt, the
# key of that metadata (a SHA-256 over the layer's files), which the server compares with its models' keys.
# Run from anywhere: python3 Pegasus.Opera3SE/Metadata/generate.py [folder with the built DataDictionaryAssistant.dll]
import hashlib, os, shutil, subprocess, sys

HERE = os.path.dirname(os.path.abspath(__file__))
# Any net48 output holding DataDictionaryAssistant.dll with 003's and 008's dlls beside it, e.g. the server's.
BIN = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(HERE), 'bin', 'Debug', 'net48'))
LAYER = os.path.join(HERE, 'OperaStandard')

exe = os.path.join('/tmp', 'MetadataFromAssistant.exe')
refs = ['Pegasus.Opera3SE.DataDictionaryHelper.dll', 'Pegasus.Opera3SE.CodeGeneratorInterfaces.dll']
subprocess.check_call(['mcs', os.path.join(HERE, 'MetadataFromAssistant.cs'), '-out:' + exe] + ['-r:' + os.path.join(BIN, r) for r in refs])
shutil.rmtree(LAYER, ignore_errors=True)
subprocess.check_call(['mono', exe, os.path.join(BIN, 'DataDictionaryAssistant.dll'), LAYER], env=dict(os.environ, MONO_PATH=BIN))

key = hashlib.sha256()
for folder, subfolders, files in sorted(os.walk(LAYER)):
    subfolders.sort()
    for name in sorted(files):
        path = os.path.join(folder, name)
        key.update(os.path.relpath(path, LAYER).encode() + b'\0' + open(path, 'rb').read())
with open(os.path.join(HERE, 'pegasus_check.txt'), 'w') as f:
    f.write(key.hexdigest().upper())
