-- Permissions of table [plook]: the roles get no grants beyond their membership.
SELECT ''
