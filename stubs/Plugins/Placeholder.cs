// Plug-in stand-ins: this file only holds the assembly's name until the first stand-in comes in.
