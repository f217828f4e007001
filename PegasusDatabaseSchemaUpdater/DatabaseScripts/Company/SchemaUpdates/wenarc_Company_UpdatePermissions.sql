-- Permissions of table [wenarc]: the roles get no grants beyond their membership.
SELECT ''
