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
-- (ODCZYT 1, ZMIANA 2, DODAWANIE 4, USUWANIE 8, WYKONANIE 16) and the mask the user may be given.
CREATE FUNCTION w_uzytk_prawa_drzewo(p_id_uzytkownika uuid, p_id_firmy uuid)
RETURNS TABLE ("ID_OPERACJI" uuid, "ID_OPERACJI_NADRZ" uuid, "TYP" char, "KLUCZ" varchar, "NAZWA" varchar, "OPIS" varchar,
	"ODCZYT" char, "ZMIANA" char, "DODAWANIE" char, "USUWANIE" char, "WYKONANIE" char, "PRAWA_GRUPY" integer, "PRAWA_DOSTEPNE" integer)
LANGUAGE sql AS $$
	SELECT o.id_operacji, o.id_operacji_nadrz, o.typ, o.klucz, o.nazwa, o.opis,
		coalesce(p.odczyt, 'N'), coalesce(p.zmiana, 'N'), coalesce(p.dodawanie, 'N'), coalesce(p.usuwanie, 'N'), coalesce(p.wykonanie, 'N'),
		(CASE WHEN g.odczyt = 'T' THEN 1 ELSE 0 END) + (CASE WHEN g.zmiana = 'T' THEN 2 ELSE 0 END) + (CASE WHEN g.dodawanie = 'T' THEN 4 ELSE 0 END)
			+ (CASE WHEN g.usuwanie = 'T' THEN 8 ELSE 0 END) + (CASE WHEN g.wykonanie = 'T' THEN 16 ELSE 0 END),
		31
	FROM operacje o
	LEFT JOIN uzytk_prawa p ON p.id_operacji = o.id_operacji AND p.id_uzytkownika = p_id_uzytkownika AND p.id_firmy = p_id_firmy
	LEFT JOIN uzytkownicy_firmy uf ON uf.id_uzytkownika = p_id_uzytkownika AND uf.id_firmy = p_id_firmy
	LEFT JOIN grupy_prawa g ON g.id_drzewa = uf.id_drzewa AND g.id_operacji = o.id_operacji
	ORDER BY o.nazwa;
$$;

-- ===== Users and user groups: W_UZYTK_*, W_FIRMY_PRZYPISZ_UZYTKOWNIKA, W_UZYTK_GRUPY_* =====
-- (end of users and user groups)

-- ===== Rights and options dictionaries, toolbar options: W_PRAWA_*, W_OPCJE_* =====
-- (end of rights and options)

-- ===== Table dictionary, log-switch history, table log: W_S_TABELE_*, W_HISTORIA_WLACZEN_LOGU_LISTA, W_LOG_TABEL_ODCZYT =====
-- (end of table dictionary and logs)

-- ===== Configuration options, Parametry's options, error log: W_KONFIG_*, W_OPCJA_ODCZYT, W_S_POZIOMOW_UPRAWNIEN_LISTA, W_BLEDY =====
-- (end of configuration and errors)
