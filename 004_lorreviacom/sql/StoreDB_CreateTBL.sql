// Tables of the store database (StoreDBCreator.CreateDB). Each line passes through string.Format ({0} = database name); // lines and GO are dropped.
USE [{0}]
CREATE TABLE A01T (A01000 nvarchar(64) NOT NULL PRIMARY KEY, A01101 varbinary(max), A01102 varbinary(max), A01201 nvarchar(max), A01301 nvarchar(max), A01901 varchar(17), A01902 varchar(17), A01903 int)
CREATE TABLE B01T (B01000 nvarchar(64) NOT NULL PRIMARY KEY, B01001 nvarchar(max), B01002 nvarchar(max), B01101 nvarchar(max), B01801 nvarchar(max), B01901 varchar(17), B01902 varchar(17), B01903 int)
CREATE TABLE B02T (B02000 nvarchar(64) NOT NULL PRIMARY KEY, B02001 nvarchar(max), B02101 nvarchar(max), B02801 nvarchar(max), B02901 varchar(17), B02902 varchar(17), B02903 int)
CREATE TABLE D00T (D00000 nvarchar(64) NOT NULL PRIMARY KEY, D00011 nvarchar(max), D00012 nvarchar(max), D00021 nvarchar(max), D00022 nvarchar(max), D00101 nvarchar(max), D00901 varchar(17), D00902 varchar(17), D00903 int)
CREATE TABLE D01T (D01000 nvarchar(64) NOT NULL PRIMARY KEY, D01001 nvarchar(max), D01101 nvarchar(max), D01201 nvarchar(max), D01301 int, D01302 nvarchar(max), D01901 varchar(17), D01902 varchar(17), D01903 int)
CREATE TABLE D02T (D02000 nvarchar(64) NOT NULL PRIMARY KEY, D02001 nvarchar(max), D02101 nvarchar(max), D02201 nvarchar(max), D02202 varchar(17), D02301 nvarchar(max), D02901 varchar(17), D02902 varchar(17), D02903 int)
CREATE TABLE D11T (D11000 nvarchar(64) NOT NULL PRIMARY KEY, D11001 nvarchar(max), D11101 int, D11201 varchar(17), D11301 nvarchar(max), D11901 varchar(17), D11902 varchar(17), D11903 int)
CREATE TABLE T01T (T01000 nvarchar(64) NOT NULL PRIMARY KEY, T01001 nvarchar(max), T01002 nvarchar(max), T01100 nvarchar(max), T01901 varchar(17), T01902 varchar(17), T01903 int)
CREATE TABLE T02T (T02000 nvarchar(64) NOT NULL PRIMARY KEY, T02002 nvarchar(max), T02003 nvarchar(max), T02004 nvarchar(max), T02901 varchar(17), T02902 varchar(17), T02903 int)
