-- Tables of the UCS central common database (TBLOwner, TBLAnother, TBLAnotherJunction, TBLSharedDB, TBLMORelay).
CREATE TABLE Z01T (Z01000 nvarchar(64) NOT NULL PRIMARY KEY, Z01001 nvarchar(max), Z01002 int, Z01101 nvarchar(max), Z01201 nvarchar(max), Z01301 int, Z01801 varchar(17), Z01802 varchar(17), Z01901 varchar(17), Z01902 varchar(17), Z01903 int)
CREATE TABLE Z21T (Z21000 nvarchar(64) NOT NULL PRIMARY KEY, Z21001 nvarchar(max), Z21101 nvarchar(max), Z21102 int, Z21901 varchar(17), Z21902 varchar(17), Z21903 int)
CREATE TABLE Z22T (Z22000 nvarchar(64) NOT NULL PRIMARY KEY, Z22001 nvarchar(max), Z22002 nvarchar(max), Z22101 int, Z22901 varchar(17), Z22902 varchar(17), Z22903 int)
CREATE TABLE Z31T (Z31000 nvarchar(64) NOT NULL PRIMARY KEY, Z31001 nvarchar(max), Z31101 nvarchar(max), Z31102 int, Z31201 nvarchar(max), Z31202 nvarchar(max), Z31203 nvarchar(max), Z31301 int, Z31401 nvarchar(max), Z31901 varchar(17), Z31902 varchar(17), Z31903 int)
CREATE TABLE Z41T (Z41000 nvarchar(64) NOT NULL PRIMARY KEY, Z41101 nvarchar(max), Z41201 nvarchar(max), Z41901 varchar(17), Z41902 varchar(17), Z41903 int)
