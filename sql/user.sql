-- The database user of appsettings.json.
CREATE USER IF NOT EXISTS 'sfa'@'localhost' IDENTIFIED BY 'sfa';
CREATE USER IF NOT EXISTS 'sfa'@'127.0.0.1' IDENTIFIED BY 'sfa';
GRANT ALL ON sfa.* TO 'sfa'@'localhost', 'sfa'@'127.0.0.1';
GRANT ALL ON procloud.* TO 'sfa'@'localhost', 'sfa'@'127.0.0.1';
