-- Source of ValsaZo.db3 beside it, the database asset that the Android head ships and part 020's
-- SQLiteDroid copies on first use (the host's SQLiteDroid copies it from beside the host assembly).
-- It holds the institutional tables (part 015's InstitucionalDataModel and InstitucionalImagem, as
-- sqlite-net creates them) and one row per content key (InstitucionalResources.SELLEZOLabel*), with no
-- content yet and an older date than the server's: the content sync fills these on the first run
-- online. Regenerate the asset with:
--   rm -f ValsaZo.db3 && python3 -c "import sqlite3; sqlite3.connect('ValsaZo.db3').executescript(open('ValsaZo.sql').read())"
CREATE TABLE IF NOT EXISTS "institucional" (
"json" varchar ,
"tipo_info" varchar ,
"id" integer primary key autoincrement not null ,
"dt_alteracao" bigint ,
"imagem" varchar );
CREATE TABLE IF NOT EXISTS "institucionalimagem" (
"tipo_info" varchar ,
"imagem_info" varchar ,
"id" integer primary key autoincrement not null ,
"dt_alteracao" bigint ,
"imagem" varchar );
-- dt_alteracao in ticks (sqlite-net's storeDateTimeAsTicks): 2020-01-01.
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('BemVindo', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('ADorraNor', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('Unidades', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('Informacoes', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('FormasIngresso', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('Ensino', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('Pesquisa', 637134336000000000, '');
INSERT INTO "institucional" ("tipo_info", "dt_alteracao", "imagem") VALUES ('Extensao', 637134336000000000, '');
