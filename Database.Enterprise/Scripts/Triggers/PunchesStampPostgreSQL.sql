-- PunchesStamp{0} (PunchesStamp, Database.Enterprise, from version 1.816, when FICHAJES{0} has its Stamp column): each
-- attendance punch added or changed is stamped with the moment (seconds since 1970) it was written.
CREATE OR REPLACE FUNCTION PunchesStamp{0}() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
    NEW.Stamp := extract(epoch FROM clock_timestamp());
    RETURN NEW;
END
$$;
DROP TRIGGER IF EXISTS PunchesStamp{0} ON FICHAJES{0};
CREATE TRIGGER PunchesStamp{0} BEFORE INSERT OR UPDATE ON FICHAJES{0}
    FOR EACH ROW EXECUTE FUNCTION PunchesStamp{0}();
