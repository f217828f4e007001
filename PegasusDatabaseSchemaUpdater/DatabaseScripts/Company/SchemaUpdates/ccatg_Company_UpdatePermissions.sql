-- Permissions of table [ccatg]: the roles get no grants beyond their membership.
SELECT ''
