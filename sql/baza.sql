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

-- ===== Users, groups, rights, options (004) =====

CREATE TABLE firmy (
	id_firmy uuid PRIMARY KEY,
	nazwa varchar(100) NOT NULL
);

CREATE TABLE uzytkownicy (
	id_uzytkownika uuid PRIMARY KEY,
	login varchar(30) NOT NULL UNIQUE,
	haslo varchar(32),
	nazwisko varchar(30) NOT NULL,
	imie varchar(20) NOT NULL,
	administrator char(1) NOT NULL DEFAULT 'N',
	id_kontrahenta varchar(100),
	data_logowania timestamp
);

-- The user-group tree of a firm; ADMINISTRATORZY 'S' marks the super-administrators' group.
CREATE TABLE uzytk_grupy (
	id_drzewa uuid PRIMARY KEY,
	id_drzewa_przodka uuid REFERENCES uzytk_grupy,
	id_firmy uuid NOT NULL REFERENCES firmy,
	nazwa varchar(30) NOT NULL,
	aktywna char(1) NOT NULL DEFAULT 'T',
	administratorzy char(1)
);

CREATE TABLE uzytkownicy_firmy (
	id_uzytkownika uuid NOT NULL REFERENCES uzytkownicy ON DELETE CASCADE,
	id_firmy uuid NOT NULL REFERENCES firmy,
	id_drzewa uuid REFERENCES uzytk_grupy,
	aktywny char(1) NOT NULL DEFAULT 'T',
	PRIMARY KEY (id_uzytkownika, id_firmy)
);

-- The rights tree: TYP G group, P subgroup, T table, O option, M menu; KLUCZ is the key that Prawa reads.
CREATE TABLE operacje (
	id_operacji uuid PRIMARY KEY,
	id_operacji_nadrz uuid REFERENCES operacje,
	typ char(1) NOT NULL,
	klucz varchar(255) UNIQUE,
	nazwa varchar(50) NOT NULL,
	opis varchar(2000)
);

CREATE TABLE uzytk_prawa (
	id_uzytkownika uuid NOT NULL,
	id_firmy uuid NOT NULL,
	id_operacji uuid NOT NULL REFERENCES operacje ON DELETE CASCADE,
	odczyt char(1) NOT NULL DEFAULT 'N',
	zmiana char(1) NOT NULL DEFAULT 'N',
	dodawanie char(1) NOT NULL DEFAULT 'N',
	usuwanie char(1) NOT NULL DEFAULT 'N',
	wykonanie char(1) NOT NULL DEFAULT 'N',
	PRIMARY KEY (id_uzytkownika, id_firmy, id_operacji)
);

-- A group's rights template; saved before a new group itself, so no foreign key to uzytk_grupy.
CREATE TABLE grupy_prawa (
	id_drzewa uuid NOT NULL,
	id_operacji uuid NOT NULL REFERENCES operacje ON DELETE CASCADE,
	odczyt char(1) NOT NULL DEFAULT 'N',
	zmiana char(1) NOT NULL DEFAULT 'N',
	dodawanie char(1) NOT NULL DEFAULT 'N',
	usuwanie char(1) NOT NULL DEFAULT 'N',
	wykonanie char(1) NOT NULL DEFAULT 'N',
	PRIMARY KEY (id_drzewa, id_operacji)
);

-- Toolbar options.
CREATE TABLE opcje (
	id_opcji uuid PRIMARY KEY,
	nazwa varchar(100) NOT NULL,
	akcja varchar(100) NOT NULL,
	indeks varchar(20) NOT NULL
);

CREATE TABLE opcje_uzytk (
	id_uzytkownika uuid NOT NULL,
	id_firmy uuid NOT NULL,
	id_opcji uuid NOT NULL REFERENCES opcje ON DELETE CASCADE,
	lp integer,
	PRIMARY KEY (id_uzytkownika, id_firmy, id_opcji)
);

CREATE TABLE opcje_grupy (
	id_drzewa uuid NOT NULL,
	id_opcji uuid NOT NULL REFERENCES opcje ON DELETE CASCADE,
	lp integer,
	PRIMARY KEY (id_drzewa, id_opcji)
);

-- Seed: one firm, its root group of super-administrators, one administrator with every right.
INSERT INTO firmy VALUES ('00000000-0000-0000-0000-000000000001', 'Firma');
INSERT INTO uzytk_grupy VALUES ('00000000-0000-0000-0000-000000000010', NULL, '00000000-0000-0000-0000-000000000001', 'Administratorzy', 'T', 'S');
INSERT INTO uzytkownicy VALUES ('00000000-0000-0000-0000-000000000100', 'ADMIN', NULL, 'ADMINISTRATOR', 'Admin', 'T', NULL, NULL);
INSERT INTO uzytkownicy_firmy VALUES ('00000000-0000-0000-0000-000000000100', '00000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-000000000010', 'T');
INSERT INTO operacje VALUES ('00000000-0000-0000-0000-000000001000', NULL, 'G', 'ADM', 'Administracja', NULL);
INSERT INTO operacje (id_operacji, id_operacji_nadrz, typ, klucz, nazwa)
SELECT md5(k)::uuid, '00000000-0000-0000-0000-000000001000', t, k, n FROM (VALUES
	('ADM__UZYTKOWNICY', 'T', 'Użytkownicy'),
	('ADM__UZYTKOWNICY_Z_FIRM', 'O', 'Użytkownicy z innych firm'),
	('ADM__OPCJE_UZYTK', 'T', 'Opcje użytkownika'),
	('ADM__LOGI_TABEL', 'T', 'Logi tabel'),
	('ADM__KONFIG__OGOLNE', 'O', 'Konfiguracja ogólna'),
	('ADM__KONFIG__UZYTK', 'O', 'Konfiguracja użytkownika'),
	('ADM__KONFIG__UZYTK__INNYCH', 'O', 'Konfiguracja innych użytkowników'),
	('ADM__SL_OPCJI', 'T', 'Słownik opcji'),
	('ADM__SL_TABEL', 'T', 'Słownik tabel'),
	('ADM__SL_PRAW', 'T', 'Słownik praw')) AS p(k, t, n);
INSERT INTO uzytk_prawa SELECT '00000000-0000-0000-0000-000000000100', '00000000-0000-0000-0000-000000000001', id_operacji, 'T', 'T', 'T', 'T', 'T' FROM operacje;
INSERT INTO grupy_prawa SELECT '00000000-0000-0000-0000-000000000010', id_operacji, 'T', 'T', 'T', 'T', 'T' FROM operacje;

-- The rights tree with the user's rights in the firm (T/N), the mask of the user's group template
-- (ODCZYT 1, ZMIANA 2, DODAWANIE 4, USUWANIE 8, WYKONANIE 16) and the mask the user may be given,
-- the same template's.
CREATE FUNCTION w_uzytk_prawa_drzewo(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS TABLE ("ID_OPERACJI" uuid, "ID_OPERACJI_NADRZ" uuid, "TYP" char, "KLUCZ" varchar, "NAZWA" varchar, "OPIS" varchar,
	"ODCZYT" char, "ZMIANA" char, "DODAWANIE" char, "USUWANIE" char, "WYKONANIE" char, "PRAWA_GRUPY" integer, "PRAWA_DOSTEPNE" integer)
LANGUAGE sql AS $$
	SELECT o.id_operacji, o.id_operacji_nadrz, o.typ, o.klucz, o.nazwa, o.opis,
		coalesce(p.odczyt, 'N'), coalesce(p.zmiana, 'N'), coalesce(p.dodawanie, 'N'), coalesce(p.usuwanie, 'N'), coalesce(p.wykonanie, 'N'),
		(CASE WHEN g.odczyt = 'T' THEN 1 ELSE 0 END) + (CASE WHEN g.zmiana = 'T' THEN 2 ELSE 0 END) + (CASE WHEN g.dodawanie = 'T' THEN 4 ELSE 0 END)
			+ (CASE WHEN g.usuwanie = 'T' THEN 8 ELSE 0 END) + (CASE WHEN g.wykonanie = 'T' THEN 16 ELSE 0 END),
		(CASE WHEN g.odczyt = 'T' THEN 1 ELSE 0 END) + (CASE WHEN g.zmiana = 'T' THEN 2 ELSE 0 END) + (CASE WHEN g.dodawanie = 'T' THEN 4 ELSE 0 END)
			+ (CASE WHEN g.usuwanie = 'T' THEN 8 ELSE 0 END) + (CASE WHEN g.wykonanie = 'T' THEN 16 ELSE 0 END)
	FROM operacje o
	LEFT JOIN uzytk_prawa p ON p.id_operacji = o.id_operacji AND p.id_uzytkownika = p_id_uzytkownika AND p.id_firmy = p_id_firmy
	LEFT JOIN uzytkownicy_firmy uf ON uf.id_uzytkownika = p_id_uzytkownika AND uf.id_firmy = p_id_firmy
	LEFT JOIN grupy_prawa g ON g.id_drzewa = uf.id_drzewa AND g.id_operacji = o.id_operacji
	ORDER BY o.nazwa;
$$;

-- ===== Users and user groups: W_UZYTK_*, W_FIRMY_PRZYPISZ_UZYTKOWNIKA, W_UZYTK_GRUPY_* =====

-- Users of the firm (or, with no firm, of every firm), filtered by the prefixes the list sends ('Kow%').
CREATE FUNCTION w_uzytk_lista(p_nazwisko varchar DEFAULT '%', p_id_kontrahenta varchar DEFAULT '%', p_login varchar DEFAULT '%',
	p_id_firmy uuid DEFAULT NULL)
RETURNS TABLE ("ID_UZYTKOWNIKA" uuid, "NAZWISKO" varchar, "IMIE" varchar, "LOGIN" varchar, "AKTYWNY" char, "ID_FIRMY" uuid)
LANGUAGE sql AS $$
	SELECT DISTINCT ON (u.nazwisko, u.imie, u.login, u.id_uzytkownika) u.id_uzytkownika, u.nazwisko, u.imie, u.login,
		coalesce(uf.aktywny, 'N'), uf.id_firmy
	FROM uzytkownicy u
	LEFT JOIN uzytkownicy_firmy uf ON uf.id_uzytkownika = u.id_uzytkownika
	WHERE u.nazwisko ILIKE coalesce(p_nazwisko, '%') AND u.login ILIKE coalesce(p_login, '%')
		AND coalesce(u.id_kontrahenta, '') ILIKE coalesce(p_id_kontrahenta, '%')
		AND (p_id_firmy IS NULL OR uf.id_firmy = p_id_firmy)
	ORDER BY u.nazwisko, u.imie, u.login, u.id_uzytkownika, uf.aktywny DESC;
$$;

-- One user with the link to the firm: group, active flag; HASLO is returned because UPDATE sends it back.
CREATE FUNCTION w_uzytk_szczeg(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS TABLE ("ID_UZYTKOWNIKA" uuid, "ID_FIRMY" uuid, "NAZWISKO" varchar, "IMIE" varchar, "LOGIN" varchar, "HASLO" varchar,
	"AKTYWNY" char, "ADMINISTRATOR" char, "DATA_LOGOWANIA" timestamp, "ID_DRZEWA" uuid, "NAZWA_GRUPY" varchar)
LANGUAGE sql AS $$
	SELECT u.id_uzytkownika, p_id_firmy, u.nazwisko, u.imie, u.login, u.haslo, coalesce(uf.aktywny, 'N'), u.administrator,
		u.data_logowania, uf.id_drzewa, g.nazwa
	FROM uzytkownicy u
	LEFT JOIN uzytkownicy_firmy uf ON uf.id_uzytkownika = u.id_uzytkownika AND uf.id_firmy = p_id_firmy
	LEFT JOIN uzytk_grupy g ON g.id_drzewa = uf.id_drzewa
	WHERE u.id_uzytkownika = p_id_uzytkownika;
$$;

-- The user's rights in the firm become those of their group's template.
CREATE FUNCTION w_uzytk_prawa_przywroc(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM uzytk_prawa WHERE id_uzytkownika = p_id_uzytkownika AND id_firmy = p_id_firmy;
	INSERT INTO uzytk_prawa (id_uzytkownika, id_firmy, id_operacji, odczyt, zmiana, dodawanie, usuwanie, wykonanie)
	SELECT p_id_uzytkownika, p_id_firmy, gp.id_operacji, gp.odczyt, gp.zmiana, gp.dodawanie, gp.usuwanie, gp.wykonanie
	FROM uzytkownicy_firmy uf JOIN grupy_prawa gp ON gp.id_drzewa = uf.id_drzewa
	WHERE uf.id_uzytkownika = p_id_uzytkownika AND uf.id_firmy = p_id_firmy;
$$;

-- INSERT / UPDATE a user and their link to the firm; ZMIENHASLO sets the password only; DELETE takes the
-- user out of the firm (with their rights and options there) and drops a user left in no firm.
CREATE FUNCTION w_uzytk_edycja(p_id_uzytkownika uuid, p_login varchar DEFAULT NULL, p_haslo varchar DEFAULT NULL,
	p_id_drzewa uuid DEFAULT NULL, p_id_firmy uuid DEFAULT NULL, p_aktywny varchar DEFAULT NULL, p_nazwisko varchar DEFAULT NULL,
	p_imie varchar DEFAULT NULL, p_operacja varchar DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
	IF p_operacja = 'INSERT' THEN
		INSERT INTO uzytkownicy (id_uzytkownika, login, haslo, nazwisko, imie)
		VALUES (p_id_uzytkownika, p_login, nullif(p_haslo, ''), p_nazwisko, p_imie);
		INSERT INTO uzytkownicy_firmy VALUES (p_id_uzytkownika, p_id_firmy, p_id_drzewa, coalesce(p_aktywny, 'T'));
	ELSIF p_operacja = 'UPDATE' THEN
		UPDATE uzytkownicy SET login = p_login, nazwisko = p_nazwisko, imie = p_imie, haslo = coalesce(nullif(p_haslo, ''), haslo)
		WHERE id_uzytkownika = p_id_uzytkownika;
		INSERT INTO uzytkownicy_firmy VALUES (p_id_uzytkownika, p_id_firmy, p_id_drzewa, coalesce(p_aktywny, 'T'))
		ON CONFLICT (id_uzytkownika, id_firmy) DO UPDATE SET id_drzewa = excluded.id_drzewa, aktywny = excluded.aktywny;
	ELSIF p_operacja = 'ZMIENHASLO' THEN
		UPDATE uzytkownicy SET haslo = p_haslo WHERE id_uzytkownika = p_id_uzytkownika;
	ELSIF p_operacja = 'DELETE' THEN
		DELETE FROM uzytk_prawa WHERE id_uzytkownika = p_id_uzytkownika AND id_firmy = p_id_firmy;
		DELETE FROM opcje_uzytk WHERE id_uzytkownika = p_id_uzytkownika AND id_firmy = p_id_firmy;
		DELETE FROM uzytkownicy_firmy WHERE id_uzytkownika = p_id_uzytkownika AND id_firmy = p_id_firmy;
		DELETE FROM uzytkownicy u WHERE u.id_uzytkownika = p_id_uzytkownika
			AND NOT EXISTS (SELECT 1 FROM uzytkownicy_firmy uf WHERE uf.id_uzytkownika = u.id_uzytkownika);
	ELSE
		RAISE EXCEPTION 'Nieznana operacja %', p_operacja;
	END IF;
END $$;

-- A user of another firm joins this firm in the group given, with the group's rights.
CREATE FUNCTION w_firmy_przypisz_uzytkownika(p_id_firmy uuid, p_id_uzytkownika uuid, p_id_drzewa uuid)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO uzytkownicy_firmy VALUES (p_id_uzytkownika, p_id_firmy, p_id_drzewa, 'T')
	ON CONFLICT (id_uzytkownika, id_firmy) DO UPDATE SET id_drzewa = excluded.id_drzewa, aktywny = 'T';
	SELECT w_uzytk_prawa_przywroc(p_id_uzytkownika, p_id_firmy);
$$;

-- The user's rights flags (T/N) for one operation of the rights tree.
CREATE FUNCTION w_uzytk_prawa_zapisz(p_id_uzytkownika uuid, p_id_operacji uuid, p_odczyt varchar, p_zmiana varchar,
	p_dodawanie varchar, p_usuwanie varchar, p_wykonanie varchar, p_id_firmy uuid)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO uzytk_prawa VALUES (p_id_uzytkownika, p_id_firmy, p_id_operacji, coalesce(p_odczyt, 'N'), coalesce(p_zmiana, 'N'),
		coalesce(p_dodawanie, 'N'), coalesce(p_usuwanie, 'N'), coalesce(p_wykonanie, 'N'))
	ON CONFLICT (id_uzytkownika, id_firmy, id_operacji) DO UPDATE SET odczyt = excluded.odczyt, zmiana = excluded.zmiana,
		dodawanie = excluded.dodawanie, usuwanie = excluded.usuwanie, wykonanie = excluded.wykonanie;
$$;

-- The firm's group tree (roots have no ancestor), or the one group p_id_drzewa.
CREATE FUNCTION w_uzytk_grupy_drzewo(p_id_uzytk uuid DEFAULT NULL, p_id_firmy uuid DEFAULT NULL, p_id_drzewa uuid DEFAULT NULL)
RETURNS TABLE ("ID_DRZEWA" uuid, "ID_DRZEWA_PRZODKA" uuid, "NAZWA" varchar, "AKTYWNA" char, "ADMINISTRATORZY" char)
LANGUAGE sql AS $$
	SELECT id_drzewa, id_drzewa_przodka, nazwa, aktywna, administratorzy
	FROM uzytk_grupy
	WHERE id_firmy = p_id_firmy AND (p_id_drzewa IS NULL OR id_drzewa = p_id_drzewa)
	ORDER BY nazwa;
$$;

CREATE FUNCTION w_uzytk_grupy_dodaj(p_id_drzewa uuid, p_id_drzewa_przodka uuid, p_nazwa varchar, p_aktywna varchar, p_id_firmy uuid)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO uzytk_grupy (id_drzewa, id_drzewa_przodka, id_firmy, nazwa, aktywna)
	VALUES (p_id_drzewa, p_id_drzewa_przodka, p_id_firmy, p_nazwa, coalesce(p_aktywna, 'T'));
$$;

CREATE FUNCTION w_uzytk_grupy_edycja(p_id_drzewa uuid, p_id_firmy uuid, p_nazwa varchar, p_aktywna varchar)
RETURNS void LANGUAGE sql AS $$
	UPDATE uzytk_grupy SET nazwa = p_nazwa, aktywna = coalesce(p_aktywna, 'T') WHERE id_drzewa = p_id_drzewa;
$$;

-- A group goes with its rights template and options.
CREATE FUNCTION w_uzytk_grupy_usun(p_id_drzewa uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM grupy_prawa WHERE id_drzewa = p_id_drzewa;
	DELETE FROM opcje_grupy WHERE id_drzewa = p_id_drzewa;
	DELETE FROM uzytk_grupy WHERE id_drzewa = p_id_drzewa;
$$;

-- The rights tree with the group's template flags (T/N); PRAWA_WLASNE is the mask the flags may be set within,
-- the editor's own rights: 31 (all), since the procedure is given no user and the application connects with its one
-- login, which holds every right.
CREATE FUNCTION w_uzytk_grupy_prawa_drzewo(p_id_drzewa uuid, p_id_firmy uuid DEFAULT NULL)
RETURNS TABLE ("ID_OPERACJI" uuid, "ID_OPERACJI_NADRZ" uuid, "TYP" char, "ODCZYT" char, "ZMIANA" char, "DODAWANIE" char,
	"USUWANIE" char, "WYKONANIE" char, "PRAWA_WLASNE" integer, "NAZWA" varchar, "OPIS" varchar)
LANGUAGE sql AS $$
	SELECT o.id_operacji, o.id_operacji_nadrz, o.typ, coalesce(g.odczyt, 'N'), coalesce(g.zmiana, 'N'), coalesce(g.dodawanie, 'N'),
		coalesce(g.usuwanie, 'N'), coalesce(g.wykonanie, 'N'), 31, o.nazwa, o.opis
	FROM operacje o
	LEFT JOIN grupy_prawa g ON g.id_operacji = o.id_operacji AND g.id_drzewa = p_id_drzewa
	ORDER BY o.nazwa;
$$;

-- A group's template flags for one operation (a new group's template is saved before the group).
CREATE FUNCTION w_uzytk_grupy_prawa_zapisz(p_id_drzewa uuid, p_id_operacji uuid, p_odczyt varchar, p_zmiana varchar,
	p_dodawanie varchar, p_usuwanie varchar, p_wykonanie varchar, p_id_firmy uuid DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO grupy_prawa VALUES (p_id_drzewa, p_id_operacji, coalesce(p_odczyt, 'N'), coalesce(p_zmiana, 'N'),
		coalesce(p_dodawanie, 'N'), coalesce(p_usuwanie, 'N'), coalesce(p_wykonanie, 'N'))
	ON CONFLICT (id_drzewa, id_operacji) DO UPDATE SET odczyt = excluded.odczyt, zmiana = excluded.zmiana,
		dodawanie = excluded.dodawanie, usuwanie = excluded.usuwanie, wykonanie = excluded.wykonanie;
$$;

-- ===== Rights and options dictionaries, toolbar options: W_PRAWA_*, W_OPCJE_* =====
-- The rights tree (FormPrawa, FormPrawaSzczegoly): every operation, or the one asked for.
CREATE FUNCTION w_prawa_drzewo(p_id_operacji uuid DEFAULT NULL)
RETURNS TABLE ("ID_OPERACJI" uuid, "ID_OPERACJI_NADRZ" uuid, "TYP" char, "KLUCZ" varchar, "NAZWA" varchar, "OPIS" varchar)
LANGUAGE sql AS $$
	SELECT id_operacji, id_operacji_nadrz, typ, klucz, nazwa, opis FROM operacje
	WHERE p_id_operacji IS NULL OR id_operacji = p_id_operacji
	ORDER BY nazwa;
$$;

-- Saves an operation of the rights tree (FormPrawaSzczegoly, insert and update alike). A new one
-- gives every user of every firm the default rights ticked in the form (T/N); an edit changes
-- only the definition.
CREATE FUNCTION w_prawa_edycja(p_id_operacji uuid, p_id_operacji_nadrz uuid DEFAULT NULL, p_typ varchar DEFAULT NULL,
	p_klucz varchar DEFAULT NULL, p_nazwa varchar DEFAULT NULL, p_opis varchar DEFAULT NULL,
	p_odczyt varchar DEFAULT 'N', p_zmiana varchar DEFAULT 'N', p_dodawanie varchar DEFAULT 'N',
	p_usuwanie varchar DEFAULT 'N', p_wykonanie varchar DEFAULT 'N')
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
	IF EXISTS (SELECT 1 FROM operacje WHERE id_operacji = p_id_operacji) THEN
		UPDATE operacje SET id_operacji_nadrz = p_id_operacji_nadrz, typ = p_typ, klucz = p_klucz, nazwa = p_nazwa, opis = p_opis
		WHERE id_operacji = p_id_operacji;
	ELSE
		INSERT INTO operacje VALUES (p_id_operacji, p_id_operacji_nadrz, p_typ, p_klucz, p_nazwa, p_opis);
		IF 'T' IN (p_odczyt, p_zmiana, p_dodawanie, p_usuwanie, p_wykonanie) THEN
			INSERT INTO uzytk_prawa
			SELECT id_uzytkownika, id_firmy, p_id_operacji, coalesce(p_odczyt, 'N'), coalesce(p_zmiana, 'N'),
				coalesce(p_dodawanie, 'N'), coalesce(p_usuwanie, 'N'), coalesce(p_wykonanie, 'N')
			FROM uzytkownicy_firmy;
		END IF;
	END IF;
END $$;

-- Deletes a leaf of the rights tree with the users' and groups' rights to it (FormPrawa "Usuń").
CREATE FUNCTION w_prawa_usun(p_id_operacji uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM operacje WHERE id_operacji = p_id_operacji;
$$;

-- Toolbar options: all, or the one asked for (FormOpcjeLista, FormOpcjeSzczegoly, the option pickers).
-- INDEKS is numeric text, so it is sorted as a number.
CREATE FUNCTION w_opcje_lista(p_id_opcji uuid DEFAULT NULL)
RETURNS TABLE ("ID_OPCJI" uuid, "NAZWA" varchar, "AKCJA" varchar, "INDEKS" varchar)
LANGUAGE sql AS $$
	SELECT id_opcji, nazwa, akcja, indeks FROM opcje
	WHERE p_id_opcji IS NULL OR id_opcji = p_id_opcji
	ORDER BY lpad(indeks, 20), nazwa;
$$;

-- Saves an option (FormOpcjeSzczegoly, insert and update alike). A group's option order is its
-- INDEKS, so INDEKS is a number.
CREATE FUNCTION w_opcje_edycja(p_id_opcji uuid, p_nazwa varchar DEFAULT NULL, p_akcja varchar DEFAULT NULL, p_indeks varchar DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
	IF coalesce(p_indeks, '') !~ '^[0-9]{1,9}$' THEN
		RAISE EXCEPTION 'Indeks opcji musi być liczbą (jest "%")', p_indeks;
	END IF;
	INSERT INTO opcje VALUES (p_id_opcji, p_nazwa, p_akcja, p_indeks)
	ON CONFLICT (id_opcji) DO UPDATE SET nazwa = p_nazwa, akcja = p_akcja, indeks = p_indeks;
END $$;

-- Deletes an option with its users' and groups' assignments (FormOpcjeLista "Usuń").
CREATE FUNCTION w_opcje_usun(p_id_opcji uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM opcje WHERE id_opcji = p_id_opcji;
$$;

-- A user's toolbar options in a firm, in their order (OpcjeUzytkownika).
CREATE FUNCTION w_opcje_uzytkownicy_lista(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS TABLE ("ID_OPCJI" uuid, "NAZWA" varchar, "LP" integer, "INDEKS" varchar, "AKCJA" varchar)
LANGUAGE sql AS $$
	SELECT o.id_opcji, o.nazwa, u.lp, o.indeks, o.akcja
	FROM opcje_uzytk u JOIN opcje o ON o.id_opcji = u.id_opcji
	WHERE u.id_uzytkownika = p_id_uzytkownika AND u.id_firmy = p_id_firmy
	ORDER BY u.lp, o.nazwa;
$$;

-- Saving a user's options replaces them all: this clears them, W_OPCJE_UZYTK_DODAJ adds each back.
CREATE FUNCTION w_opcje_uzytk_usun_wszystkie(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM opcje_uzytk WHERE id_uzytkownika = p_id_uzytkownika AND id_firmy = p_id_firmy;
$$;

CREATE FUNCTION w_opcje_uzytk_dodaj(p_id_uzytkownika uuid, p_id_opcji uuid, p_lp integer DEFAULT NULL, p_id_firmy uuid DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO opcje_uzytk VALUES (p_id_uzytkownika, p_id_firmy, p_id_opcji, p_lp)
	ON CONFLICT (id_uzytkownika, id_firmy, id_opcji) DO UPDATE SET lp = p_lp;
$$;

-- A user group's toolbar options (GrupyUzytkownikowOpcje, tab "Opcje" of the group form); each move
-- is saved at once, even before a new group itself.
CREATE FUNCTION w_opcje_grupy_lista(p_id_drzewa uuid)
RETURNS TABLE ("ID_OPCJI" uuid, "NAZWA" varchar, "ID_DRZEWA" uuid, "INDEKS" varchar)
LANGUAGE sql AS $$
	SELECT o.id_opcji, o.nazwa, g.id_drzewa, o.indeks
	FROM opcje_grupy g JOIN opcje o ON o.id_opcji = g.id_opcji
	WHERE g.id_drzewa = p_id_drzewa
	ORDER BY g.lp, o.nazwa;
$$;

CREATE FUNCTION w_opcje_grupy_dodaj(p_id_drzewa uuid, p_id_opcji uuid, p_lp integer DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO opcje_grupy VALUES (p_id_drzewa, p_id_opcji, p_lp)
	ON CONFLICT (id_drzewa, id_opcji) DO UPDATE SET lp = p_lp;
$$;

CREATE FUNCTION w_opcje_grupy_usun(p_id_drzewa uuid, p_id_opcji uuid)
RETURNS void LANGUAGE sql AS $$
	DELETE FROM opcje_grupy WHERE id_drzewa = p_id_drzewa AND id_opcji = p_id_opcji;
$$;

-- Seed: the toolbar options of the administration forms (INDEKS = the picture's number).
INSERT INTO opcje VALUES
	('00000000-0000-0000-0000-000000002001', 'Użytkownicy', 'actUzytkownicy', '0'),
	('00000000-0000-0000-0000-000000002002', 'Grupy użytkowników', 'actGrupyUzytkownikow', '1'),
	('00000000-0000-0000-0000-000000002003', 'Prawa', 'actPrawa', '2'),
	('00000000-0000-0000-0000-000000002004', 'Opcje', 'actOpcje', '3'),
	('00000000-0000-0000-0000-000000002005', 'Konfiguracja', 'actKonfiguracja', '4');

-- ===== Table dictionary, log-switch history, table log: W_S_TABELE_*, W_HISTORIA_WLACZEN_LOGU_LISTA, W_LOG_TABEL_ODCZYT =====
-- The dictionary of tables whose changes may be logged: NAZWA is the table's name in the database,
-- STAN 'T' while its log is switched on.
CREATE TABLE s_tabele (
	id_tabeli uuid PRIMARY KEY,
	nazwa varchar(256) NOT NULL,
	opis varchar(256),
	stan char(1) NOT NULL DEFAULT 'N'
);

-- Who switched a table's log on ('T') or off ('N'), and when.
CREATE TABLE historia_wlaczen_logu (
	id serial PRIMARY KEY,
	id_tabeli uuid NOT NULL REFERENCES s_tabele ON DELETE CASCADE,
	data timestamp NOT NULL DEFAULT now(),
	stan char(1) NOT NULL,
	id_uzytkownika uuid
);

-- The log of changes: the row as it was before an update ('U') or a delete ('D'), its primary key
-- columns in KLUCZ and the other columns in TRESC (column -> value), and who changed it.
CREATE TABLE log_tabel (
	id bigserial PRIMARY KEY,
	tabela varchar(256) NOT NULL,
	operacja char(1) NOT NULL,
	data timestamp NOT NULL DEFAULT now(),
	id_uzytkownika uuid,
	klucz json,
	tresc json
);

-- SQL Server's sp_set_session_context: the application connects with one SQL login and names its logged-in
-- user on each connection (ID_UZYTKOWNIKA), as SESSION_CONTEXT would keep it.
CREATE FUNCTION sp_set_session_context(key varchar, value text) RETURNS void LANGUAGE sql AS $$
	SELECT set_config('session_context.' || lower(key), value, false);
$$;

-- The application user named on the connection.
CREATE FUNCTION log_tabel_uzytkownik() RETURNS uuid LANGUAGE sql STABLE AS $$
	SELECT nullif(current_setting('session_context.id_uzytkownika', true), '')::uuid;
$$;

-- The trigger that a switched-on log puts on its table; it writes only while the table's STAN is 'T'.
CREATE FUNCTION log_tabel_zapisz() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
	IF NOT EXISTS (SELECT 1 FROM s_tabele WHERE lower(nazwa) = TG_TABLE_NAME AND stan = 'T')
		OR (TG_OP = 'UPDATE' AND OLD IS NOT DISTINCT FROM NEW) THEN
		RETURN NULL;
	END IF;
	INSERT INTO log_tabel (tabela, operacja, id_uzytkownika, klucz, tresc)
	SELECT TG_TABLE_NAME, left(TG_OP, 1), log_tabel_uzytkownik(),
		json_object_agg(w.key, w.value) FILTER (WHERE k.attname IS NOT NULL),
		json_object_agg(w.key, w.value) FILTER (WHERE k.attname IS NULL)
	FROM json_each(to_json(OLD)) w
	LEFT JOIN (SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY (i.indkey)
		WHERE i.indrelid = TG_RELID AND i.indisprimary) k ON k.attname = w.key;
	RETURN NULL;
END $$;

CREATE FUNCTION w_s_tabele_lista(p_id_tabeli uuid DEFAULT NULL)
RETURNS TABLE ("ID_TABELI" uuid, "NAZWA" varchar, "OPIS" varchar, "STAN" char)
LANGUAGE sql AS $$
	SELECT id_tabeli, nazwa, opis, stan FROM s_tabele
	WHERE p_id_tabeli IS NULL OR id_tabeli = p_id_tabeli
	ORDER BY opis, nazwa;
$$;

-- INSERT/UPDATE/DELETE of a dictionary entry (@P_OPERACJA may come space-padded). A change of STAN is
-- written to the history; switching on puts the log trigger on the table.
CREATE FUNCTION w_s_tabele_batch(p_operacja varchar, p_id_tabeli uuid, p_nazwa varchar DEFAULT NULL,
	p_opis varchar DEFAULT NULL, p_stan varchar DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
	stary_stan char(1);
BEGIN
	p_operacja := trim(p_operacja);
	IF p_operacja = 'DELETE' THEN
		DELETE FROM s_tabele WHERE id_tabeli = p_id_tabeli;
		RETURN;
	ELSIF p_operacja NOT IN ('INSERT', 'UPDATE') THEN
		RAISE EXCEPTION 'Nieznana operacja %', p_operacja;
	END IF;
	SELECT stan INTO stary_stan FROM s_tabele WHERE id_tabeli = p_id_tabeli;
	IF p_operacja = 'INSERT' THEN
		INSERT INTO s_tabele VALUES (p_id_tabeli, p_nazwa, p_opis, coalesce(p_stan, 'N'));
	ELSE
		UPDATE s_tabele SET nazwa = p_nazwa, opis = p_opis, stan = coalesce(p_stan, 'N') WHERE id_tabeli = p_id_tabeli;
	END IF;
	IF coalesce(p_stan, 'N') IS DISTINCT FROM coalesce(stary_stan, 'N') THEN
		INSERT INTO historia_wlaczen_logu (id_tabeli, stan, id_uzytkownika) VALUES (p_id_tabeli, coalesce(p_stan, 'N'), log_tabel_uzytkownik());
	END IF;
	IF p_stan = 'T' THEN
		EXECUTE format('CREATE OR REPLACE TRIGGER log_tabel AFTER UPDATE OR DELETE ON %I FOR EACH ROW EXECUTE FUNCTION log_tabel_zapisz()', lower(p_nazwa));
	END IF;
END $$;

CREATE FUNCTION w_historia_wlaczen_logu_lista(p_id_tabeli uuid)
RETURNS TABLE ("DATA" timestamp, "STAN" char, "LOGIN" varchar, "NAZWISKO" varchar, "IMIE" varchar)
LANGUAGE sql AS $$
	SELECT h.data, h.stan, u.login, u.nazwisko, u.imie
	FROM historia_wlaczen_logu h LEFT JOIN uzytkownicy u ON u.id_uzytkownika = h.id_uzytkownika
	WHERE h.id_tabeli = p_id_tabeli ORDER BY h.data, h.id;
$$;

-- The log of a table's changes (every table when TABELA is not given). TRESC is <ROW COLUMN="value" .../>
-- (upper-case column names, NULL columns left out as FOR XML RAW does); the key columns come first
-- and only with POKAZ_KLUCZE 'T'.
CREATE FUNCTION w_log_tabel_odczyt(id_uzytkownika uuid DEFAULT NULL, tabela varchar DEFAULT NULL,
	operacja varchar DEFAULT NULL, data_od timestamp DEFAULT NULL, data_do timestamp DEFAULT NULL,
	pokaz_klucze varchar DEFAULT 'T')
RETURNS TABLE ("_LOGIN" varchar, "_NAZWISKO" varchar, "_IMIE" varchar, "_OPERACJA" char, "_DATA" timestamp,
	"_ID_UZYTKOWNIKA" uuid, "TRESC" text)
LANGUAGE sql AS $$
	SELECT u.login, u.nazwisko, u.imie, l.operacja, l.data, l.id_uzytkownika,
		'<ROW' || coalesce((SELECT string_agg(format(' %s="%s"', upper(w.key), replace(replace(replace(replace(w.value,
				'&', '&amp;'), '<', '&lt;'), '>', '&gt;'), '"', '&quot;')), '' ORDER BY w.czesc, w.nr)
			FROM (SELECT 1 AS czesc, * FROM json_each_text(l.klucz) WITH ORDINALITY k(key, value, nr)
				WHERE w_log_tabel_odczyt.pokaz_klucze = 'T'
				UNION ALL SELECT 2, * FROM json_each_text(l.tresc) WITH ORDINALITY t(key, value, nr)) w
			WHERE w.value IS NOT NULL), '') || '/>'
	FROM log_tabel l LEFT JOIN uzytkownicy u ON u.id_uzytkownika = l.id_uzytkownika
	WHERE (w_log_tabel_odczyt.id_uzytkownika IS NULL OR l.id_uzytkownika = w_log_tabel_odczyt.id_uzytkownika)
		AND (w_log_tabel_odczyt.tabela IS NULL OR lower(l.tabela) = lower(trim(w_log_tabel_odczyt.tabela)))
		AND (w_log_tabel_odczyt.operacja IS NULL OR l.operacja = w_log_tabel_odczyt.operacja)
		AND (w_log_tabel_odczyt.data_od IS NULL OR l.data >= w_log_tabel_odczyt.data_od)
		AND (w_log_tabel_odczyt.data_do IS NULL OR l.data <= w_log_tabel_odczyt.data_do)
	ORDER BY l.data, l.id;
$$;

-- ===== Configuration options, Parametry's options, error log: W_KONFIG_*, W_OPCJA_ODCZYT, W_S_POZIOMOW_UPRAWNIEN_LISTA, W_BLEDY =====

-- Access levels that an option's value may require.
CREATE TABLE s_poziomy_uprawnien (
	symbol_poz_upr varchar(5) PRIMARY KEY,
	nazwa varchar(100) NOT NULL
);

-- Groups of configuration options: DLA_KOGO 'U' per user, 'G' company-wide; one tab each, in LP order.
CREATE TABLE konfig_grupy (
	id_grupy uuid PRIMARY KEY,
	nazwa varchar(100) NOT NULL,
	dla_kogo char(1) NOT NULL CHECK (dla_kogo IN ('U', 'G')),
	lp integer
);

-- Configuration options. KONTROLKA is the value editor: H shortcut, E text, P password, B check box (T/N),
-- M memo, D date, I integer, R real, C list from the query WARUNEK1. WARUNEK2: 'min;max' (I), 'min;max;decimals' (R),
-- 'code column;shown column' (C). TABELA/POLE: the table and column a value must be found in (Parametry.ZapiszOpcje).
CREATE TABLE konfig_opcje (
	id_opcji uuid PRIMARY KEY,
	id_grupy uuid NOT NULL REFERENCES konfig_grupy,
	nazwa varchar(50) NOT NULL UNIQUE,
	opis varchar(2000),
	opis_krotki varchar(200),
	kontrolka char(1) NOT NULL,
	typ_wartosci varchar(4),
	edycja_dostepna char(1) NOT NULL DEFAULT 'T',
	warunek1 varchar(2000),
	warunek2 varchar(200),
	tabela varchar(100),
	pole varchar(100),
	online_wymagane boolean NOT NULL DEFAULT false,
	wartosc_domyslna varchar(2000),
	wartosc_wyswietl_domyslna varchar(2000),
	symbol_poz_upr varchar(5) REFERENCES s_poziomy_uprawnien,
	lp integer
);

-- A user's values of the per-user options (KonfiguracjaOpcjiUzytkownikow reads this table directly for shortcuts).
CREATE TABLE konfig_uzytk (
	id_opcji uuid NOT NULL REFERENCES konfig_opcje ON DELETE CASCADE,
	id_uzytkownika uuid NOT NULL REFERENCES uzytkownicy ON DELETE CASCADE,
	id_firmy uuid NOT NULL REFERENCES firmy,
	wartosc varchar(2000),
	wartosc_wyswietl varchar(2000),
	symbol_poz_upr varchar(5) REFERENCES s_poziomy_uprawnien,
	PRIMARY KEY (id_opcji, id_uzytkownika, id_firmy)
);

-- A firm's values of the company-wide options.
CREATE TABLE konfig_firmy (
	id_opcji uuid NOT NULL REFERENCES konfig_opcje ON DELETE CASCADE,
	id_firmy uuid NOT NULL REFERENCES firmy,
	wartosc varchar(2000),
	wartosc_wyswietl varchar(2000),
	symbol_poz_upr varchar(5) REFERENCES s_poziomy_uprawnien,
	PRIMARY KEY (id_opcji, id_firmy)
);

-- The error log: every error message box writes a row (OknoKomunikatu).
CREATE TABLE bledy (
	id_bledu uuid PRIMARY KEY,
	data timestamp NOT NULL DEFAULT now(),
	miejsce varchar(256),
	komunikat varchar(4000),
	wersja varchar(12),
	login varchar(128) NOT NULL DEFAULT current_user
);

CREATE FUNCTION w_konfig_grupy_lista(p_dla_kogo char)
RETURNS TABLE ("ID_GRUPY" uuid, "NAZWA" varchar)
LANGUAGE sql AS $$
	SELECT id_grupy, nazwa FROM konfig_grupy WHERE dla_kogo = p_dla_kogo ORDER BY lp, nazwa;
$$;

-- The per-user options of a group with the user's value, else the default.
CREATE FUNCTION w_konfig_opcje_uzytk_lista(p_id_grupy uuid, p_id_uzytkownika uuid)
RETURNS TABLE ("ID_OPCJI" uuid, "NAZWA" varchar, "WARTOSC" varchar, "WARTOSC_WYSWIETL" varchar, "OPIS" varchar,
	"OPIS_KROTKI" varchar, "KONTROLKA" char, "EDYCJA_DOSTEPNA" char, "WARUNEK2" varchar, "TYP_WARTOSCI" varchar,
	"SYMBOL_POZ_UPR" varchar, "ID_UZYTKOWNIKA" uuid)
LANGUAGE sql AS $$
	SELECT o.id_opcji, o.nazwa, coalesce(k.wartosc, o.wartosc_domyslna), coalesce(k.wartosc_wyswietl, o.wartosc_wyswietl_domyslna),
		o.opis, o.opis_krotki, o.kontrolka, o.edycja_dostepna, o.warunek2, o.typ_wartosci,
		coalesce(k.symbol_poz_upr, o.symbol_poz_upr), p_id_uzytkownika
	FROM konfig_opcje o
	LEFT JOIN konfig_uzytk k ON k.id_opcji = o.id_opcji AND k.id_uzytkownika = p_id_uzytkownika
		AND k.id_firmy = (SELECT uf.id_firmy FROM uzytkownicy_firmy uf WHERE uf.id_uzytkownika = p_id_uzytkownika ORDER BY uf.aktywny DESC LIMIT 1)
	WHERE o.id_grupy = p_id_grupy
	ORDER BY o.lp, o.nazwa;
$$;

-- The company-wide options of a group with the firm's value, else the default.
CREATE FUNCTION w_konfig_opcje_globalne_lista(p_id_grupy uuid, p_id_firmy uuid, p_id_uzytkownika uuid DEFAULT NULL)
RETURNS TABLE ("ID_OPCJI" uuid, "NAZWA" varchar, "WARTOSC" varchar, "WARTOSC_WYSWIETL" varchar, "OPIS" varchar,
	"OPIS_KROTKI" varchar, "KONTROLKA" char, "EDYCJA_DOSTEPNA" char, "WARUNEK2" varchar, "TYP_WARTOSCI" varchar,
	"SYMBOL_POZ_UPR" varchar)
LANGUAGE sql AS $$
	SELECT o.id_opcji, o.nazwa, coalesce(k.wartosc, o.wartosc_domyslna), coalesce(k.wartosc_wyswietl, o.wartosc_wyswietl_domyslna),
		o.opis, o.opis_krotki, o.kontrolka, o.edycja_dostepna, o.warunek2, o.typ_wartosci,
		coalesce(k.symbol_poz_upr, o.symbol_poz_upr)
	FROM konfig_opcje o
	LEFT JOIN konfig_firmy k ON k.id_opcji = o.id_opcji AND k.id_firmy = p_id_firmy
	WHERE o.id_grupy = p_id_grupy
	ORDER BY o.lp, o.nazwa;
$$;

-- An option's list query (WARUNEK1) and the table and column its value must be found in.
CREATE FUNCTION w_konfig_opcja_szczeg(p_id_opcji uuid, p_id_uzytkownika uuid DEFAULT NULL,
	OUT p_warunek1 varchar, OUT p_tabela varchar, OUT p_pole varchar)
LANGUAGE plpgsql AS $$
BEGIN
	SELECT warunek1, tabela, pole INTO p_warunek1, p_tabela, p_pole FROM konfig_opcje WHERE id_opcji = p_id_opcji;
	IF NOT FOUND THEN
		RAISE EXCEPTION 'Nie ma opcji konfiguracji %', p_id_opcji;
	END IF;
END $$;

-- Saves an option's value: a company-wide option's for the firm, a per-user option's for the user in the firm.
CREATE FUNCTION w_konfig_opcja_zapisz(p_id_opcji uuid, p_wartosc varchar DEFAULT NULL, p_wartosc_wyswietl varchar DEFAULT NULL,
	p_id_uzytkownika uuid DEFAULT NULL, p_id_firmy uuid DEFAULT NULL, p_symbol_poz_upr varchar DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
	v_dla_kogo char(1);
BEGIN
	SELECT g.dla_kogo INTO v_dla_kogo FROM konfig_opcje o JOIN konfig_grupy g ON g.id_grupy = o.id_grupy WHERE o.id_opcji = p_id_opcji;
	IF NOT FOUND THEN
		RAISE EXCEPTION 'Nie ma opcji konfiguracji %', p_id_opcji;
	END IF;
	IF v_dla_kogo = 'G' THEN
		INSERT INTO konfig_firmy VALUES (p_id_opcji, p_id_firmy, p_wartosc, p_wartosc_wyswietl, p_symbol_poz_upr)
		ON CONFLICT (id_opcji, id_firmy) DO UPDATE SET wartosc = excluded.wartosc,
			wartosc_wyswietl = excluded.wartosc_wyswietl, symbol_poz_upr = excluded.symbol_poz_upr;
	ELSE
		IF p_id_uzytkownika IS NULL THEN
			RAISE EXCEPTION 'Nie podano użytkownika dla opcji %', p_id_opcji;
		END IF;
		INSERT INTO konfig_uzytk VALUES (p_id_opcji, p_id_uzytkownika, p_id_firmy, p_wartosc, p_wartosc_wyswietl, p_symbol_poz_upr)
		ON CONFLICT (id_opcji, id_uzytkownika, id_firmy) DO UPDATE SET wartosc = excluded.wartosc,
			wartosc_wyswietl = excluded.wartosc_wyswietl, symbol_poz_upr = excluded.symbol_poz_upr;
	END IF;
END $$;

-- An option's value by name for the firm (its company value, else the default); no user is given.
CREATE FUNCTION w_opcja_odczyt(p_id_firmy uuid, p_nazwa varchar, p_typ_wartosci varchar DEFAULT NULL,
	OUT p_online_wymagane boolean, OUT p_wartosc varchar)
LANGUAGE sql AS $$
	SELECT o.online_wymagane, coalesce(k.wartosc, o.wartosc_domyslna)
	FROM konfig_opcje o LEFT JOIN konfig_firmy k ON k.id_opcji = o.id_opcji AND k.id_firmy = p_id_firmy
	WHERE upper(o.nazwa) = upper(p_nazwa);
$$;

CREATE FUNCTION w_s_poziomow_uprawnien_lista(p_symbol_poz_upr varchar DEFAULT NULL)
RETURNS TABLE ("SYMBOL_POZ_UPR" varchar, "NAZWA" varchar)
LANGUAGE sql AS $$
	SELECT symbol_poz_upr, nazwa FROM s_poziomy_uprawnien
	WHERE p_symbol_poz_upr IS NULL OR symbol_poz_upr = p_symbol_poz_upr ORDER BY symbol_poz_upr;
$$;

CREATE FUNCTION w_bledy(p_id_bledu uuid, p_miejsce varchar DEFAULT NULL, p_komunikat varchar DEFAULT NULL, p_wersja varchar DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
	INSERT INTO bledy (id_bledu, miejsce, komunikat, wersja) VALUES (p_id_bledu, left(p_miejsce, 256), left(p_komunikat, 4000), left(p_wersja, 12));
$$;

-- Seed: access levels, one group of company options and two of user options, with every kind of value editor.
INSERT INTO s_poziomy_uprawnien VALUES ('ADM', 'Administrator'), ('KIER', 'Kierownik'), ('UZYT', 'Użytkownik');
INSERT INTO konfig_grupy VALUES
	('00000000-0000-0000-0000-000000002001', 'Firma', 'G', 1),
	('00000000-0000-0000-0000-000000002002', 'Ogólne', 'U', 1),
	('00000000-0000-0000-0000-000000002003', 'Skróty klawiszowe', 'U', 2);
INSERT INTO konfig_opcje (id_opcji, id_grupy, lp, nazwa, opis_krotki, opis, kontrolka, typ_wartosci, warunek1, warunek2, tabela, pole,
	wartosc_domyslna, wartosc_wyswietl_domyslna, symbol_poz_upr) VALUES
	('00000000-0000-0000-0000-000000002101', '00000000-0000-0000-0000-000000002001', 1, 'NAZWA_FIRMY', 'Nazwa firmy',
		'Nazwa firmy drukowana na wydrukach', 'E', NULL, NULL, NULL, NULL, NULL, 'Firma', 'Firma', 'ADM'),
	('00000000-0000-0000-0000-000000002102', '00000000-0000-0000-0000-000000002001', 2, 'DNI_PRZECHOWYWANIA_LOGU', 'Dni przechowywania logu',
		'Po ilu dniach usuwać wpisy z logu tabel (1-90)', 'I', 'I', NULL, '1;90', NULL, NULL, '30', '30', 'ADM'),
	('00000000-0000-0000-0000-000000002103', '00000000-0000-0000-0000-000000002001', 3, 'RABAT_MAKSYMALNY', 'Rabat maksymalny (%)',
		'Największy rabat, jaki można udzielić (0-50, dwa miejsca po przecinku)', 'R', 'R', NULL, '0;50;2', NULL, NULL, '5', '5', 'KIER'),
	('00000000-0000-0000-0000-000000002104', '00000000-0000-0000-0000-000000002001', 4, 'DATA_ZAMKNIECIA', 'Data zamknięcia okresu',
		'Dokumentów sprzed tej daty nie można zmieniać', 'D', NULL, NULL, NULL, NULL, NULL, '2024-01-01', '2024-01-01', 'ADM'),
	('00000000-0000-0000-0000-000000002105', '00000000-0000-0000-0000-000000002001', 5, 'GRUPA_NOWYCH_UZYTKOWNIKOW', 'Grupa nowych użytkowników',
		'Grupa, do której trafiają nowi użytkownicy', 'C', NULL,
		'SELECT id_drzewa AS "ID_DRZEWA", nazwa AS "NAZWA" FROM uzytk_grupy ORDER BY nazwa', 'ID_DRZEWA;NAZWA', 'uzytk_grupy', 'id_drzewa',
		'00000000-0000-0000-0000-000000000010', 'Administratorzy', 'ADM'),
	('00000000-0000-0000-0000-000000002106', '00000000-0000-0000-0000-000000002001', 6, 'HASLO_SMTP', 'Hasło serwera poczty',
		'Hasło do serwera poczty wychodzącej', 'P', NULL, NULL, NULL, NULL, NULL, '', '*****', 'ADM'),
	('00000000-0000-0000-0000-000000002201', '00000000-0000-0000-0000-000000002002', 1, 'POTWIERDZAJ_USUWANIE', 'Potwierdzaj usuwanie',
		'Pytaj przed usunięciem rekordu', 'B', NULL, NULL, NULL, NULL, NULL, 'T', 'Tak', 'UZYT'),
	('00000000-0000-0000-0000-000000002202', '00000000-0000-0000-0000-000000002002', 2, 'PODPIS', 'Podpis',
		'Podpis dołączany do wysyłanych wiadomości', 'M', NULL, NULL, NULL, NULL, NULL, '', '', 'UZYT'),
	('00000000-0000-0000-0000-000000002203', '00000000-0000-0000-0000-000000002002', 3, 'LICZBA_OSTATNICH', 'Liczba ostatnich dokumentów',
		'Ile ostatnio otwieranych dokumentów pokazywać (0-20)', 'I', 'I', NULL, '0;20', NULL, NULL, '5', '5', 'UZYT'),
	('00000000-0000-0000-0000-000000002301', '00000000-0000-0000-0000-000000002003', 1, 'SKROT_NOWY', 'Nowy rekord',
		'Klawisz dodania nowego rekordu', 'H', NULL, NULL, NULL, NULL, NULL, 'Ins', 'Ins', 'UZYT'),
	('00000000-0000-0000-0000-000000002302', '00000000-0000-0000-0000-000000002003', 2, 'SKROT_ZAPISZ', 'Zapisz',
		'Klawisz zapisania zmian', 'H', NULL, NULL, NULL, NULL, NULL, 'F2', 'F2', 'UZYT');
