SQLitePCL.Batteries_V2.Init(); Console.WriteLine(SQLitePCL.raw.sqlite3_libversion().utf8_to_string());
