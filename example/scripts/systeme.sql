-- Three SQL-log rows for systeme.txt, run after the schema of bridato_systeme:
--   cat BRIDATOBaseSytemeGestion/bridato_systeme.sql example/scripts/systeme.sql | mariadb --no-defaults -h127.0.0.1 -P3307 -uroot -pbridato
USE bridato_systeme;
DELETE FROM LOG_SQL WHERE LGS_ID IN (9001, 9002, 9003);
INSERT INTO LOG_SQL (LGS_ID, LGS_BASE, LGS_TABLE, LGS_UTILISATEUR, LGS_ACTION, LGS_CLE_PRIMAIRE) VALUES
  (9001, 'ipaie_demo', 'ACTIVITE', 'root', 'UPDATE', '10'),
  (9002, 'ipaie_demo', 'EVENEMENTS', 'root', 'INSERT', '42'),
  (9003, 'ipaie_demo', 'PARAMETRE', 'root', 'DELETE', '7');
