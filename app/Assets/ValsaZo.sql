-- Stands in for the database asset ValsaZo.db3 that the Android head ships and part 020's SQLiteDroid
-- copies on first use: run once on a new database. It holds the institutional tables (part 015's
-- InstitucionalDataModel and InstitucionalImagem, as sqlite-net creates them) and one row per content
-- key (InstitucionalResources.SELLEZOLabel*), with no content yet: the content sync downloads content
-- only for a table that already holds rows, and fills these on the first run online.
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
