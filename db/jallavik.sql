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

-- Orders, read and written by Jallavik.Cms.Commerce.OrderManager. status holds
-- EkEnumeration.OrderStatus (1 InProcess, 2 Shipped, 3 Completed, 4 Cancelled, 6 Fraud; 0 not
-- set yet); workflow_id is the workflow instance that handles the order.
CREATE TABLE IF NOT EXISTS orders (
    order_id bigint PRIMARY KEY,
    status integer NOT NULL DEFAULT 0,
    workflow_id uuid,
    client_ip varchar(64),
    customer_email varchar(256) NOT NULL
);

-- A tangible product has to be shipped; a download does not.
CREATE TABLE IF NOT EXISTS products (
    product_id bigint PRIMARY KEY,
    title varchar(256),
    is_tangible boolean,
    units_in_stock integer
);

CREATE TABLE IF NOT EXISTS order_items (
    order_id bigint NOT NULL REFERENCES orders,
    product_id bigint NOT NULL REFERENCES products,
    quantity integer,
    PRIMARY KEY (order_id, product_id)
);

-- payment_type is the payment's type name; state is Authorized, then Captured, Voided or Settled.
CREATE TABLE IF NOT EXISTS order_payments (
    payment_id bigserial PRIMARY KEY,
    order_id bigint NOT NULL REFERENCES orders,
    payment_type varchar(256),
    state varchar(32) NOT NULL DEFAULT 'Authorized'
);

-- The e-mail text of each EkEnumeration.EmailMessageTypes name; {OrderId} stands for the order id.
CREATE TABLE IF NOT EXISTS order_messages (
    message_type varchar(32) PRIMARY KEY,
    subject varchar(256),
    body text
);
INSERT INTO order_messages (message_type, subject, body) VALUES
    ('OrderReceived', 'Order {OrderId} received', 'Thank you for your order. We have received order {OrderId} and will let you know how it goes on.'),
    ('OrderCancelled', 'Order {OrderId} cancelled', 'Your order {OrderId} has been cancelled.'),
    ('OrderShipped', 'Order {OrderId} shipped', 'Good news: your order {OrderId} is on its way.'),
    ('OrderCompleted', 'Order {OrderId} completed', 'Your order {OrderId} is complete. Thank you for shopping with us.')
ON CONFLICT (message_type) DO UPDATE SET subject = EXCLUDED.subject, body = EXCLUDED.body;

-- The example's orders, put back to their start state on every load: 1001 with tangible items in
-- stock, paid by card; 1002 a download paid by card.
INSERT INTO products (product_id, title, is_tangible, units_in_stock) VALUES
    (501, 'Hiking boots', true, 25),
    (502, 'Trail guide (download)', false, 1000)
ON CONFLICT (product_id) DO UPDATE SET title = EXCLUDED.title, is_tangible = EXCLUDED.is_tangible,
    units_in_stock = EXCLUDED.units_in_stock;

INSERT INTO orders (order_id, status, workflow_id, client_ip, customer_email) VALUES
    (1001, 0, NULL, '192.0.2.10', 'alice@example.com'),
    (1002, 0, NULL, '192.0.2.11', 'bob@example.com')
ON CONFLICT (order_id) DO UPDATE SET status = EXCLUDED.status, workflow_id = EXCLUDED.workflow_id,
    client_ip = EXCLUDED.client_ip, customer_email = EXCLUDED.customer_email;

INSERT INTO order_items (order_id, product_id, quantity) VALUES
    (1001, 501, 1),
    (1002, 502, 1)
ON CONFLICT (order_id, product_id) DO UPDATE SET quantity = EXCLUDED.quantity;

INSERT INTO order_payments (payment_id, order_id, payment_type, state) VALUES
    (1, 1001, 'Jallavik.Cms.Commerce.CreditCardPayment', 'Authorized'),
    (2, 1002, 'Jallavik.Cms.Commerce.CreditCardPayment', 'Authorized')
ON CONFLICT (payment_id) DO UPDATE SET order_id = EXCLUDED.order_id, payment_type = EXCLUDED.payment_type,
    state = EXCLUDED.state;

-- New payments take ids after the seeded ones.
DO $$
BEGIN
    PERFORM setval(pg_get_serial_sequence('order_payments', 'payment_id'), (SELECT max(payment_id) FROM order_payments));
END
$$;
