-- The PostgreSQL schema every database job needs, safe to load again. Names are SQL Server's;
-- PostgreSQL folds them to lower case. Procedures are functions called in named notation.

-- Logging: one Log row per entry and one CategoryLog row per category of it.
CREATE TABLE IF NOT EXISTS Log (
    LogID bigserial PRIMARY KEY,
    EventID integer,
    Priority integer,
    Severity varchar(32),
    Title varchar(256),
    "timestamp" timestamptz,
    MachineName varchar(256),
    AppDomainName varchar(512),
    ProcessID varchar(256),
    ProcessName varchar(512),
    ThreadName varchar(512),
    Win32ThreadId varchar(128),
    Message text,
    FormattedMessage text,
    UserId bigint,
    ClientIP varchar(64),
    OrderId bigint
);

CREATE TABLE IF NOT EXISTS Category (
    CategoryID serial PRIMARY KEY,
    CategoryName varchar(64) NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS CategoryLog (
    CategoryLogID bigserial PRIMARY KEY,
    CategoryID integer NOT NULL REFERENCES Category,
    LogID bigint NOT NULL REFERENCES Log
);

CREATE OR REPLACE FUNCTION cms_WriteLog(eventID integer, priority integer, severity text, title text,
    "timestamp" timestamptz, machineName text, AppDomainName text, ProcessID text, ProcessName text,
    ThreadName text, Win32ThreadId text, message text, formattedmessage text,
    UserId bigint DEFAULT NULL, ClientIP text DEFAULT NULL, OUT LogId bigint) AS $$
    INSERT INTO Log (EventID, Priority, Severity, Title, "timestamp", MachineName, AppDomainName, ProcessID,
        ProcessName, ThreadName, Win32ThreadId, Message, FormattedMessage, UserId, ClientIP)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15)
    RETURNING LogID;
$$ LANGUAGE sql;

-- The same as cms_WriteLog, for entries about an order.
CREATE OR REPLACE FUNCTION ecom_WriteLog(eventID integer, priority integer, severity text, title text,
    "timestamp" timestamptz, machineName text, AppDomainName text, ProcessID text, ProcessName text,
    ThreadName text, Win32ThreadId text, message text, formattedmessage text,
    UserId bigint DEFAULT NULL, ClientIP text DEFAULT NULL, OrderId bigint DEFAULT NULL, OUT LogId bigint) AS $$
    INSERT INTO Log (EventID, Priority, Severity, Title, "timestamp", MachineName, AppDomainName, ProcessID,
        ProcessName, ThreadName, Win32ThreadId, Message, FormattedMessage, UserId, ClientIP, OrderId)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16)
    RETURNING LogID;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION cms_AddCategory(categoryName text, logID bigint) RETURNS void AS $$
    INSERT INTO Category (CategoryName) VALUES ($1) ON CONFLICT (CategoryName) DO NOTHING;
    INSERT INTO CategoryLog (CategoryID, LogID) SELECT CategoryID, $2 FROM Category WHERE CategoryName = $1;
$$ LANGUAGE sql;

-- Pending-crawl flags: one row.
CREATE TABLE IF NOT EXISTS pending_crawls (
    id integer PRIMARY KEY CHECK (id = 1),
    pending_content_crawl boolean NOT NULL DEFAULT false,
    pending_group_crawl boolean NOT NULL DEFAULT false,
    pending_user_crawl boolean NOT NULL DEFAULT false
);
INSERT INTO pending_crawls (id) VALUES (1) ON CONFLICT (id) DO NOTHING;

-- Returns the flags; a true reset clears them after the read.
CREATE OR REPLACE FUNCTION get_pending_crawls(reset boolean DEFAULT false)
RETURNS TABLE (pending_content_crawl boolean, pending_group_crawl boolean, pending_user_crawl boolean) AS $$
BEGIN
    RETURN QUERY SELECT c.pending_content_crawl, c.pending_group_crawl, c.pending_user_crawl FROM pending_crawls c;
    IF reset THEN
        UPDATE pending_crawls SET pending_content_crawl = false, pending_group_crawl = false, pending_user_crawl = false;
    END IF;
END
$$ LANGUAGE plpgsql;

-- A NULL argument leaves that flag unchanged.
CREATE OR REPLACE FUNCTION set_pending_crawls(is_content_crawl_pending boolean DEFAULT NULL,
    is_group_crawl_pending boolean DEFAULT NULL, is_user_crawl_pending boolean DEFAULT NULL) RETURNS void AS $$
    UPDATE pending_crawls SET pending_content_crawl = COALESCE($1, pending_content_crawl),
        pending_group_crawl = COALESCE($2, pending_group_crawl),
        pending_user_crawl = COALESCE($3, pending_user_crawl);
$$ LANGUAGE sql;

-- The ordering workflow type that WorkflowHandler starts.
CREATE TABLE IF NOT EXISTS workflowtypes (
    type_name varchar(512) NOT NULL
);
DELETE FROM workflowtypes;
INSERT INTO workflowtypes (type_name) VALUES ('Jallavik.Workflow.Commerce.OrderingSequentialWorkflow, Jallavik.Workflow');
