<?xml version="1.0" encoding="utf-8"?>
<!-- The C++ compiler's options: switches start with "-" and are separated by blanks. -->
<tool key="compiler" xmlns="http://www.elrevia.com/cbuilder/tool">
  <name>C++ compiler</name>
  <desc>Compiles a C++ file into an object file.</desc>
  <optionspecifier>-</optionspecifier>
  <inputext ext=".cpp">
    <platform key="win32"><outputext>.obj</outputext></platform>
  </inputext>
  <optionparamgroup>
    <option key="debug"><name>Debug information</name><enabled>-v</enabled></option>
    <option key="optimize"><name>Optimize for speed</name><enabled>-O2</enabled><disabled>-Od</disabled></option>
    <option key="include"><name>Include path</name><enabled>-I</enabled>
      <arg type="dirlist"><name>Folders</name><separator>;</separator><useospathsep>false</useospathsep></arg></option>
    <option key="define"><name>Defines</name><enabled>-D</enabled>
      <arg type="stringlist"><name>Macros</name><separator>;</separator></arg></option>
    <option key="output"><name>Output file</name><enabled>-o</enabled>
      <arg><name>File</name></arg></option>
  </optionparamgroup>
</tool>
