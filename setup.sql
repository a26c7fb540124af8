-- The database and the user that FormMain's default settings name.
CREATE DATABASE IF NOT EXISTS superticker;
CREATE USER IF NOT EXISTS 'Updater'@'localhost' IDENTIFIED BY 'DB_PASSWORD_PLACEHOLDER';
CREATE USER IF NOT EXISTS 'Updater'@'127.0.0.1' IDENTIFIED BY 'DB_PASSWORD_PLACEHOLDER';
GRANT ALL ON superticker.* TO 'Updater'@'localhost', 'Updater'@'127.0.0.1';
