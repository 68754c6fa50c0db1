-- PesoFichajes{0} (PesoFichajes, 035: "calcula el peso de fichajes válidos y/o borrados"): the size in bytes that
-- the company's attendance punches (FICHAJES{0}, with its keys) take on disk, the valid rows and the deleted ones
-- that the server has not reclaimed yet.
CREATE OR REPLACE FUNCTION PesoFichajes{0}() RETURNS bigint
LANGUAGE plpgsql AS $$
BEGIN
    RETURN pg_total_relation_size('FICHAJES{0}');
END
$$;
