-- The parameter table that ParamStatic loads through PParameters_Select (key in column 0, value in column 1).
CREATE TABLE IF NOT EXISTS Parameters
(
	ParamKey varchar(50) PRIMARY KEY,
	ParamValue varchar(255)
);

CREATE OR REPLACE FUNCTION PParameters_Select()
RETURNS TABLE (ParamKey varchar(50), ParamValue varchar(255)) AS $$
	SELECT ParamKey, ParamValue FROM Parameters;
$$ LANGUAGE sql;

INSERT INTO Parameters (ParamKey, ParamValue) VALUES ('INT_SHELL_COMMAND_TIMEOUT', '6000')
	ON CONFLICT (ParamKey) DO NOTHING;
