-- DBLink (DBLinkPostgreSQL, Database.Enterprise; {1} is the database user of the connection): the dblink functions (PostgreSQL's
-- dblink extension) in this database, and the connection's user allowed to open links without a password.
CREATE EXTENSION IF NOT EXISTS dblink;
GRANT EXECUTE ON FUNCTION dblink_connect_u(text), dblink_connect_u(text, text) TO {1};
