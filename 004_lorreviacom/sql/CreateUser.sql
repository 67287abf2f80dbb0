// Creates the login {5} with password {6} and makes it owner of the database {0}.
CREATE LOGIN [{5}] WITH PASSWORD = '{6}', DEFAULT_DATABASE = [{0}], CHECK_POLICY = OFF
USE [{0}]
CREATE USER [{5}] FOR LOGIN [{5}]
ALTER ROLE db_owner ADD MEMBER [{5}]
