-- Company settings and audit records of the CommonLibrary audit part.
CREATE TABLE IF NOT EXISTS entity_setting (
    hierarchy_level int NOT NULL,
    entity_id int NOT NULL,
    name text NOT NULL,
    value text,
    PRIMARY KEY (hierarchy_level, entity_id, name)
);

CREATE TABLE IF NOT EXISTS audit_log (
    business_object_audit_log_id serial PRIMARY KEY,
    function_id int NOT NULL,
    company_id int NOT NULL,
    office_id int NOT NULL,
    target_user_id int NOT NULL,
    patient_id int NOT NULL,
    note text
);
