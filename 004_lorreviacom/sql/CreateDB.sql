// Creates the database. {0} name, {1} data file, {2} data size MB, {3} log file, {4} log size MB.
CREATE DATABASE [{0}] ON PRIMARY (NAME = '{0}', FILENAME = '{1}', SIZE = {2}MB) LOG ON (NAME = '{0}_log', FILENAME = '{3}', SIZE = {4}MB)
