-- The tables that FormMain's poll feed reads (GET_POLLS) and writes (the votes UPDATE).
CREATE TABLE IF NOT EXISTS poll (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    publicID VARCHAR(64) NOT NULL,
    published TINYINT(1) NOT NULL DEFAULT 0,
    lastPublished DATETIME NULL,
    start DATETIME NULL,
    end DATETIME NULL
);

CREATE TABLE IF NOT EXISTS poll_choice (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    pollID INT NOT NULL,
    votes INT NOT NULL DEFAULT 0
);
