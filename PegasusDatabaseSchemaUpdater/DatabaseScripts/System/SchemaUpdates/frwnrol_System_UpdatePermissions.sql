-- Permissions of table [frwnrol]: the roles get no grants beyond their membership.
SELECT ''
