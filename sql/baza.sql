-- The application database (PostgreSQL): tables and one function per stored procedure that the code
-- calls through the SQL Server stand-in (W_X / dbo.[W_X] -> w_x, @P_NAME -> p_name).
-- The same script is the backup that KOLKaP_Admin's "Odtwórz bazę" restores.
-- Result columns are named as the callers read them (quoted upper case).

-- Configuration rows; KOLKaP_Admin's "Wersje" panel lists and edits them.
CREATE TABLE konfiguracja_personel (
	id_konfiguracji uuid PRIMARY KEY,
	nazwa varchar(100),
	wartosc_varchar varchar(256),
	wartosc_numeric numeric(18,0),
	opis varchar(256)
);

CREATE FUNCTION konfiguracja_personel_list()
RETURNS TABLE ("ID_KONFIGURACJI" uuid, "NAZWA" varchar, "WARTOSC_VARCHAR" varchar, "WARTOSC_NUMERIC" numeric, "OPIS" varchar)
LANGUAGE sql AS $$
	SELECT id_konfiguracji, nazwa, wartosc_varchar, wartosc_numeric, opis
	FROM konfiguracja_personel ORDER BY wartosc_varchar;
$$;

CREATE FUNCTION konfiguracja_personel_batch(p_id_konfiguracji uuid, p_nazwa varchar, p_wartosc_varchar varchar,
	p_wartosc_numeric numeric, p_opis varchar, p_operacja varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
	IF p_operacja = 'INSERT' THEN
		INSERT INTO konfiguracja_personel VALUES (p_id_konfiguracji, p_nazwa, p_wartosc_varchar, p_wartosc_numeric, p_opis);
	ELSIF p_operacja = 'UPDATE' THEN
		UPDATE konfiguracja_personel SET nazwa = p_nazwa, wartosc_varchar = p_wartosc_varchar,
			wartosc_numeric = p_wartosc_numeric, opis = p_opis
		WHERE id_konfiguracji = p_id_konfiguracji;
	ELSIF p_operacja = 'DELETE' THEN
		DELETE FROM konfiguracja_personel WHERE id_konfiguracji = p_id_konfiguracji;
	ELSE
		RAISE EXCEPTION 'Nieznana operacja %', p_operacja;
	END IF;
END $$;
