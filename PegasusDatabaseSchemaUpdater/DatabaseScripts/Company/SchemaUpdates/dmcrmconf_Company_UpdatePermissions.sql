-- Permissions of table [dmcrmconf]: the roles get no grants beyond their membership.
SELECT ''
