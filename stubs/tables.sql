-- Stand-in tables of the BLSoft and ReaderUtils replacements in stubs/: the agent heartbeat
-- (AgentStatus) and the data sources (SourceTracking).
CREATE TABLE IF NOT EXISTS agent_status (
    module VARCHAR(64) NOT NULL PRIMARY KEY,
    active TINYINT(1) NOT NULL,
    status VARCHAR(255) NOT NULL,
    minutes INT NOT NULL,
    updated DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS data_source (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL,
    sourceGroup VARCHAR(255) NOT NULL,
    type VARCHAR(32) NOT NULL,
    url VARCHAR(1024) NULL,
    details TEXT NULL
);
