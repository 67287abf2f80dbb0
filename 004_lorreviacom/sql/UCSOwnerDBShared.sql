-- Tables of an owner database that all owners of a shared owner database use under their plain names.
CREATE TABLE D99T (D99000 nvarchar(64) NOT NULL PRIMARY KEY, D99001 nvarchar(max), D99002 nvarchar(max), D99101 int, D99102 varchar(17), D99201 int, D99901 varchar(17), D99902 varchar(17), D99903 int)
CREATE TABLE V12T (V12002 nvarchar(max))
CREATE TABLE V22T (V22002 nvarchar(max))
CREATE TABLE V23T (V23004 nvarchar(max))
