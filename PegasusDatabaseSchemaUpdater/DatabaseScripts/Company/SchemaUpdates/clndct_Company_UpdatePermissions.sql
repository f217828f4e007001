-- Permissions of table [clndct]: the roles get no grants beyond their membership.
SELECT ''
