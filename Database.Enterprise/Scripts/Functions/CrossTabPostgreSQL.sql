-- CrossTab (CrossTabPostgreSQL, Database.Enterprise): the crosstab functions (PostgreSQL's tablefunc extension) in this database.
CREATE EXTENSION IF NOT EXISTS tablefunc;
