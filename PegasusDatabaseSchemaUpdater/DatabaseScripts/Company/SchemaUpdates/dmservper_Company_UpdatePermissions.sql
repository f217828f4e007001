-- Permissions of table [dmservper]: the roles get no grants beyond their membership.
SELECT ''
